/*
 * Holds one snapshot of two-leg diagnostics: per-leg quotes, spreads and times, shifted first-leg
 * quotes, gap and basket values, per-order profits and a Mode array. Clone copies one snapshot
 * into another after the base fields.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

using System;

public class AlgoTwoLegStandardDiagnosticsBase : AlgoDiagnosticsBase
{
    public double Bid1 = 0;
    public double Ask1 = 0;
    public int SpreadPt1 = 0;
    public DateTime Time1 = default;

    public double Bid2 = 0;
    public double Ask2 = 0;
    public int SpreadPt2 = 0;
    public DateTime Time2 = default;

    public double ShiftedBid1 = 0;
    public double ShiftedAsk1 = 0;

    public double GapBuyPt = 0;
    public double GapSellPt = 0;

    public double LongBasketPt = 0;
    public double ShortBasketPt = 0;

    /// <summary>
    /// Both arrays are null until something assigns them; Clone needs them allocated on both sides.
    /// </summary>
    public int[] OrderProfitPt = default!;
    public int SessionProfitPt = 0;

    public TwoLegStandardMode[] Mode = default!;

    public static void Clone(AlgoTwoLegStandardDiagnosticsBase source, AlgoTwoLegStandardDiagnosticsBase destination)
    {
        AlgoDiagnosticsBase.Clone(source, destination);
        destination.Ask1 = source.Ask1;
        destination.Bid1 = source.Bid1;
        destination.SpreadPt1 = source.SpreadPt1;
        destination.Time1 = source.Time1;
        destination.Ask2 = source.Ask2;
        destination.Bid2 = source.Bid2;
        destination.SpreadPt2 = source.SpreadPt2;
        destination.Time2 = source.Time2;
        destination.GapBuyPt = source.GapBuyPt;
        destination.GapSellPt = source.GapSellPt;
        destination.LongBasketPt = source.LongBasketPt;
        destination.ShortBasketPt = source.ShortBasketPt;
        destination.SessionProfitPt = source.SessionProfitPt;
        destination.ShiftedAsk1 = source.ShiftedAsk1;
        destination.ShiftedBid1 = source.ShiftedBid1;

        // The loops run over the destination's lengths and write into its existing arrays, so the
        // destination never shares the source's arrays. The source needs at least as many elements
        // or indexing throws IndexOutOfRangeException; extra source elements are skipped.
        for (int i = 0; i < destination.OrderProfitPt.Length; i++)
        {
            destination.OrderProfitPt[i] = source.OrderProfitPt[i];
        }

        for (int i = 0; i < destination.Mode.Length; i++)
        {
            destination.Mode[i] = source.Mode[i];
        }
    }

}
