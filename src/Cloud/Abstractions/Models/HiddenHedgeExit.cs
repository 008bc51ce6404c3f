/*
 * Hedge exit at the first broker (0) or at any (1).
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum HiddenHedgeExit
    {
        AtFirstBroker,
        Any,
    }
}
