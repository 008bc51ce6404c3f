/*
 * Price taken as bid/ask, the default zero, or as median.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AutoShifterPriceModes
    {
        BidAsk,
        Median,
    }
}
