/*
 * Holds a diagnostics snapshot. It covers the fast-feed quote, spread and ping; per-index signal,
 * slow, gap and shifted-fast arrays; per-slot volume and profit arrays; and session balance and
 * drawdown figures, in points where the name ends in Pt. Clone first lets
 * AlgoDiagnosticsBase.Clone copy the inherited fields, then copies this class's fields into an
 * existing destination.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Models;

public class AlgoOneLegHiddenDiagnosticsBase : AlgoDiagnosticsBase
{
    public double FastBid;
    public double FastAsk;
    public int FastSpreadPt;
    public int FastSpreadAvPt;
    public DateTime FastTime;
    public double FastPingMs;

    /// <summary>
    /// Clone copies these inside its slow-quote loop, so they must be at least as long as SlowBid.
    /// The same holds for GapBuyPt and GapSellPt.
    /// </summary>
    public double[] ShiftedFastBid;
    public double[] ShiftedFastAsk;

    public double[] SignalBid;
    public double[] SignalAsk;
    public int[] SignalSpreadPt;
    public int[] SignalSpreadAvPt;
    public DateTime[] SignalTime;

    public double[] SlowBid;
    public double[] SlowAsk;
    public int[] SlowSpreadPt;
    public int[] SlowSpreadAvPt;
    public DateTime[] SlowTime;

    public int[] GapBuyPt;
    public int[] GapSellPt;

    public double[] SlotOrderVolume;
    public int[] SlotSessionBalancePt;
    public int[] SlotCombinationsBalancePt;
    public int[] SlotFloatingProfitPt;
    public int[] SlotHiddenProfitPt;

    public int SessionProfitPt;
    public int InitialBalancePt;
    public int CurrentEquityPt;
    public int MaximumDrawdownPt;
    public int DrawdownThresholdPt;

    /// <summary>
    /// Copies element by element into the destination's existing arrays without reallocating them,
    /// so those arrays must already exist. Each loop runs to the length of one destination array:
    /// SignalAsk for the signal arrays, SlowBid for the slow, gap and shifted-fast arrays, and
    /// SlotOrderVolume for the slot arrays. For example, with SlowBid of length 3, indices 0 to 2
    /// of those nine arrays are copied. Any shorter array in a group throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static void Clone(AlgoOneLegHiddenDiagnosticsBase source, AlgoOneLegHiddenDiagnosticsBase destination)
    {
        AlgoDiagnosticsBase.Clone(source, destination);

        destination.FastBid = source.FastBid;
        destination.FastAsk = source.FastAsk;
        destination.FastSpreadPt = source.FastSpreadPt;
        destination.FastSpreadAvPt = source.FastSpreadAvPt;
        destination.FastTime = source.FastTime;
        destination.FastPingMs = source.FastPingMs;

        for (int i = 0; i < destination.SignalAsk.Length; i++)
        {
            destination.SignalBid[i] = source.SignalBid[i];
            destination.SignalAsk[i] = source.SignalAsk[i];
            destination.SignalSpreadPt[i] = source.SignalSpreadPt[i];
            destination.SignalSpreadAvPt[i] = source.SignalSpreadAvPt[i];
            destination.SignalTime[i] = source.SignalTime[i];
        }

        for (int i = 0; i < destination.SlowBid.Length; i++)
        {
            destination.SlowBid[i] = source.SlowBid[i];
            destination.SlowAsk[i] = source.SlowAsk[i];
            destination.SlowSpreadPt[i] = source.SlowSpreadPt[i];
            destination.SlowSpreadAvPt[i] = source.SlowSpreadAvPt[i];
            destination.SlowTime[i] = source.SlowTime[i];

            destination.GapBuyPt[i] = source.GapBuyPt[i];
            destination.GapSellPt[i] = source.GapSellPt[i];
            destination.ShiftedFastBid[i] = source.ShiftedFastBid[i];
            destination.ShiftedFastAsk[i] = source.ShiftedFastAsk[i];
        }

        for (int i = 0; i < destination.SlotOrderVolume.Length; i++)
        {
            destination.SlotOrderVolume[i] = source.SlotOrderVolume[i];
            destination.SlotSessionBalancePt[i] = source.SlotSessionBalancePt[i];
            destination.SlotCombinationsBalancePt[i] = source.SlotCombinationsBalancePt[i];
            destination.SlotFloatingProfitPt[i] = source.SlotFloatingProfitPt[i];
            destination.SlotHiddenProfitPt[i] = source.SlotHiddenProfitPt[i];
        }

        destination.SessionProfitPt = source.SessionProfitPt;
        destination.InitialBalancePt = source.InitialBalancePt;
        destination.CurrentEquityPt = source.CurrentEquityPt;
        destination.MaximumDrawdownPt = source.MaximumDrawdownPt;
        destination.DrawdownThresholdPt = source.DrawdownThresholdPt;
    }
}
