/*
 * Five entry choices; AtSecondBroker has value 3, after Any, not 1.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum HiddenCycleEntry
    {
        AtFirstBroker,
        Rolling,
        Any,
        AtSecondBroker,
        Immediately,
    }
}
