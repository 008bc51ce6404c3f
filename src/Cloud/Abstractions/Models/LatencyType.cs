/*
 * Latency type is OneLeg, the default zero, or Hidden.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum LatencyType
    {
        OneLeg,
        Hidden
    }
}
