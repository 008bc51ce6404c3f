/*
 * Six three-leg states, starting at WaitingSignal and ending at ClosingAll.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum ThreeLegMode
    {
        WaitingSignal,
        LatencyOpened,
        LatencyLocked,
        WaitingClose,
        LatencyClosed,
        ClosingAll
    }
}
