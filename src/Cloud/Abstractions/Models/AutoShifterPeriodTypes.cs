/*
 * Period counted in ticks, by time, or both, valued 0 to 2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AutoShifterPeriodTypes
    {
        Ticks,
        Time,
        Both
    }
}
