/*
 * Six gap modes: Regular, Median, and four bid- or ask-jump variants.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum GapCalculationMode
    {
        Regular,
        Median,
        BuyBidOrSellAskJumps,
        BuyAskOrSellBidJumps,
        BuyOrSellBidJumps,
        BuyOrSellAskJumps,
    }
}
