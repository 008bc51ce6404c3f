/*
 * Six states with Initial first, so a default value reads as Initial.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum TwoLegStandardMode
    {
        Initial,
        WaitingSignal,
        OpeningBuyLock,
        OpeningSellLock,
        Locked,
        ClosingLock
    }
}
