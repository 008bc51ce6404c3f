/*
 * Momentum price from bid/ask, the default zero, or from the median.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum MomentumPriceModes
    {
        BidAsk,
        Median,
    }
}
