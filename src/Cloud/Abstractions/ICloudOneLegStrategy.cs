/*
 * Works on raw decimal prices rather than a diagnostics object. Tick receives a feeder flag, fast
 * and slow bid and ask, and an optional slow equity, and returns a bool. CheckCloseConditions
 * takes the order side, times, open price, profit and slippage. TrailSl is the only settable
 * member, so callers can overwrite it.
 */
namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudOneLegStrategy : IStrategy
    {
        decimal GapBuy { get; }
        decimal GapSell { get; }
        bool StopEquity { get; }
        TimeSpan StartTime { get; }
        TimeSpan EndTime { get; }
        decimal FastSpread { get; }
        decimal? TrailSl { get; set; }
        string CloseSignal { get; }
        decimal RealTakeProfitPrice { get; }
        decimal RealStopLossPrice { get; }

        bool Tick(bool feederOk, decimal fastBid, decimal fastAsk, decimal slowBid, decimal slowAsk,
            decimal? slowEquity);

        int GetTradeDirection(bool allowLong, bool allowShort);

        bool CheckCloseConditions(bool orderSideBuy,
            DateTime slowConnectorCurrentTime, DateTime orderOpenTime,
            decimal openPrice, decimal profit, decimal openSlippagePt);
    }
}
