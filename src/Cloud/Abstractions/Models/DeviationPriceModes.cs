/*
 * Three price inputs for deviation: BidAsk, BidAskFromMid and Mid.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum DeviationPriceModes
    {
        BidAsk,

        BidAskFromMid,

        Mid,
    }
}
