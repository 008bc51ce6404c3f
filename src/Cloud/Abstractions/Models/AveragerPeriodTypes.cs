/*
 * Averaging period by ticks, by time, or both of them.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AveragerPeriodTypes
    {
        Ticks,
        Time,
        Both
    }
}
