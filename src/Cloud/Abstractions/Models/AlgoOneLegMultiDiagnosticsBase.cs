/*
 * Holds a diagnostics snapshot of a one-leg multi algo as public fields: slow-side quotes,
 * per-fast-feed arrays that share one index, signal quotes, buy and sell gaps, per-order volume
 * and profit, and session equity figures. Clone copies one snapshot into another in place and
 * relies on the destination's arrays already being allocated.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

using System;

public class AlgoOneLegMultiDiagnosticsBase : AlgoDiagnosticsBase
{
    public double SlowBid;
    /// <summary>
    /// Clone reads FastBid, FastAsk, both ShiftedFast arrays, both FastSpread arrays, FastTime,
    /// FastPingMs, GapBuyPt and GapSellPt with one shared index.
    /// </summary>
    public double[] FastBid;
    public double SlowAsk;
    public double[] FastAsk;

    public double[] ShiftedFastBid;
    public double[] ShiftedFastAsk;

    public int    SlowSpreadPt;
    public int    SlowSpreadAvPt;
    public int[]  FastSpreadPt;
    public int[]  FastSpreadAvPt;

    public DateTime  SlowTime;
    public DateTime[] FastTime;
    public double[]  FastPingMs;

    public double    SignalBid;
    public double    SignalAsk;
    public int       SignalSpreadPt;
    public int       SignalSpreadAvPt;
    public DateTime  SignalTime;
    public int[] GapBuyPt;
    public int[] GapSellPt;

    /// <summary>
    /// OrderVolume and OrderProfitPt share an index, and Clone copies them up to
    /// destination.OrderVolume.Length.
    /// </summary>
    public double [] OrderVolume;
    public int[] OrderProfitPt;
    public int SessionProfitPt;
    public int InitialBalancePt;
    public int CurrentEquityPt;
    public int MaximumDrawdownPt;
    public int DrawdownThresholdPt;

    public double LiveEquity;

    public double NextVolume;

    /// <summary>
    /// Copies the base diagnostics and then every field declared here into an existing destination,
    /// without allocating. Arrays are copied element by element, so the destination keeps its own
    /// array instances.
    /// </summary>
    public static void Clone(
        AlgoOneLegMultiDiagnosticsBase source,
        AlgoOneLegMultiDiagnosticsBase destination
    )
    {
        // Loop bounds come from the destination. Every fast-feed array in both objects needs at
        // least destination.FastAsk.Length elements, and both order arrays need at least
        // destination.OrderVolume.Length, or indexing throws. For example, a destination with 2
        // feeds copies indices 0 and 1 only and ignores a longer source's extra entries.
        AlgoDiagnosticsBase.Clone(source, destination);

        // Infrastructure
        for (int i = 0; i < destination.FastAsk.Length; i++)
        {
            (destination.FastAsk[i], destination.FastBid[i], destination.FastSpreadAvPt[i], destination.FastSpreadPt[i], destination.FastTime[i], destination.FastPingMs[i]) =
            (     source.FastAsk[i],      source.FastBid[i],      source.FastSpreadAvPt[i],      source.FastSpreadPt[i],      source.FastTime[i],      source.FastPingMs[i]);
       
            (destination.GapBuyPt[i], destination.GapSellPt[i]) = 
            (     source.GapBuyPt[i],      source.GapSellPt[i]);
       
            (destination.ShiftedFastAsk[i], destination.ShiftedFastBid[i]) =
            (     source.ShiftedFastAsk[i],      source.ShiftedFastBid[i]);
       
        }

       // Orders
        for (int i = 0; i < destination.OrderVolume.Length; i++)
        {
            (destination.OrderVolume[i], destination.OrderProfitPt[i]) = 
            (     source.OrderVolume[i],      source.OrderProfitPt[i]);
       }
        (
        destination.SessionProfitPt,
        destination.InitialBalancePt,
        destination.CurrentEquityPt,
        destination.MaximumDrawdownPt,
        destination.DrawdownThresholdPt,
        destination.LiveEquity,
        destination.NextVolume,

        destination.SlowAsk,
        destination.SlowBid,
        destination.SlowSpreadPt,
        destination.SlowSpreadAvPt,
        destination.SlowTime,
        
        destination.SignalBid,
        destination.SignalAsk,
        destination.SignalSpreadPt,
        destination.SignalSpreadAvPt,
        destination.SignalTime
        ) =
        (
        source.SessionProfitPt,
        source.InitialBalancePt,
        source.CurrentEquityPt,
        source.MaximumDrawdownPt,
        source.DrawdownThresholdPt,
        source.LiveEquity,
        source.NextVolume,

        source.SlowAsk,
        source.SlowBid,
        source.SlowSpreadPt,
        source.SlowSpreadAvPt,
        source.SlowTime,

        source.SignalBid,
        source.SignalAsk,
        source.SignalSpreadPt,
        source.SignalSpreadAvPt,
        source.SignalTime
        );
        
    }

}
