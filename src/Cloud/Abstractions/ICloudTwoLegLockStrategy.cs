/*
 * Declares a two-leg lock strategy on raw decimal quotes for one fast feed and two slow legs, each
 * slow leg with its own bid, ask and optional equity. GetTradeDirection takes four order stats
 * typed as object. CheckCloseConditions takes trailSl by ref, so the strategy can write the
 * caller's trailing value in place.
 */
namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudTwoLegLockStrategy : IStrategy
    {
        decimal GapBuy { get; }
        decimal GapSell { get; }
        decimal GapBuy2 { get; }
        decimal GapSell2 { get; }
        bool StopEquity { get; }
        TimeSpan StartTime { get; }
        TimeSpan EndTime { get; }
        string CloseReason { get; }

        bool Tick(bool feederOk,
            decimal fastBid, decimal fastAsk,
            decimal slowBid, decimal slowAsk,
            decimal slowBid2, decimal slowAsk2,
            decimal? slowEquity, decimal? slowEquity2);

        int GetTradeDirection(object lsSlowStatOrderSell, object lsSlowStat2OrderSell,
            object lsSlowStatOrderBuy, object lsSlowStat2OrderBuy,
            bool allowLong, bool allowShort);

        bool CheckCloseConditions(int sellsCount, DateTime lockBeginTime,
            decimal slowClosePrice, decimal slowClosePrice2, decimal slowBid, decimal slowAsk, decimal slowBid2,
            decimal slowAsk2, ref decimal? trailSl,
            decimal closeSlippagePt, decimal closeSlippage2Pt);
    }
}
