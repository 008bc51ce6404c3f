/*
 * Signal broker B1, B2 or Any, valued 0 to 2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum LatencySignalBroker
    {
        B1,

        B2,

        Any
    }
}
