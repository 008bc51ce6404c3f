/*
 * Deviation period choices Ticks, Time and Both, valued 0 to 2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum DeviationPeriodTypes
    {
        Ticks,
        Time,
        Both
    }
}
