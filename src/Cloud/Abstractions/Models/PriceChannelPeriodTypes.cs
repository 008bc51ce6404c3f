/*
 * Price channel period by ticks, by time, or both, valued 0 to 2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum PriceChannelPeriodTypes
    {
        Ticks,
        Time,
        Both
    }
}
