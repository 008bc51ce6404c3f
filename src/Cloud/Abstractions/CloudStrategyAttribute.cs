/*
 * Class or interface attribute carrying an integer version; the CloudStrategy overload casts the
 * enum value to that integer.
 */
using System;


namespace Braritro.Private7.Cloud.Abstractions;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class CloudStrategyAttribute : Attribute
{
	public int Version { get; }
	public CloudStrategyAttribute(int version)
	{
		Version = version;
	}
	public CloudStrategyAttribute(CloudStrategy version) : this((int)version)
	{
	}
}
