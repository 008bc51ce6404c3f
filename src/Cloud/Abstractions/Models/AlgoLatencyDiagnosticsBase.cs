/*
 * Holds one snapshot of latency diagnostics as public parallel arrays. There are per-feed quote
 * series for the fast, signal and slow groups, fast-by-column grids of shifted prices and gap
 * values, per-slot trading state, and account-wide scalar totals. The sized constructor allocates
 * every array from four counts; the parameterless one leaves every array null. Clone copies values
 * element by element into an already allocated destination, so both instances need matching
 * dimensions. FormatGaps renders one column of a grid as a brace-wrapped, comma-separated string.
 */
using System.Text;

namespace Braritro.Private7.Cloud.Abstractions.Models;

/// <summary>
/// Inherited diagnostics are copied through AlgoDiagnosticsBase.Clone, so Clone here only has to
/// handle the members declared in this class.
/// </summary>
public class AlgoLatencyDiagnosticsBase : AlgoDiagnosticsBase
{
    /// <summary>
    /// Each Fast array has length fastCount, and index i means the same fast feed in every one of
    /// them and in the outer index of the grids below.
    /// </summary>
    public double[] FastBid;
    public double[] FastAsk;
    public int[] FastSpreadPt;
    public int[] FastSpreadAvPt;
    public DateTime[] FastTime;
    public double[] FastPingMs;
    public double[] FastBidDeviationPt;
    public double[] FastAskDeviationPt;
    public double[] FastBidMomentumPt;
    public double[] FastAskMomentumPt;
    public double[] FastVolatilityPt;
    /// <summary>
    /// Each Signal array has length signalCount; when that count is zero the grids take their row
    /// width from the slow count instead.
    /// </summary>
    public double[] SignalBid;
    public double[] SignalAsk;
    public int[] SignalSpreadPt;
    public int[] SignalSpreadAvPt;
    public DateTime[] SignalTime;
    public double[] SignalBidDeviationPt;
    public double[] SignalAskDeviationPt;
    public double[] SignalBidMomentumPt;
    public double[] SignalAskMomentumPt;
    public double[] SignalVolatilityPt;
    /// <summary>
    /// Each Slow array has length slowCount.
    /// </summary>
    public double[] SlowBid;
    public double[] SlowAsk;
    public int[] SlowSpreadPt;
    public int[] SlowSpreadAvPt;
    public DateTime[] SlowTime;
    public double[] SlowBidDeviationPt;
    public double[] SlowAskDeviationPt;
    public double[] SlowBidMomentumPt;
    public double[] SlowAskMomentumPt;
    public double[] SlowVolatilityPt;

    /// <summary>
    /// Jagged grids indexed [fast index][column], with one row per fast feed; each row is as wide
    /// as signalCount, or as slowCount when signalCount is zero.
    /// </summary>
    public double[][] ShiftedFastBid;
    public double[][] ShiftedFastAsk;

    /// <summary>
    /// All sixteen gap grids share the shape of the shifted-price grids, and Clone walks them with
    /// the same two indices.
    /// </summary>
    public double[][] OpenGapBuyPt;
    public double[][] OpenGapSellPt;
    public double[][] CloseGapBuyPt;
    public double[][] CloseGapSellPt;
    public double[][] OpenGapBuyNorm;
    public double[][] OpenGapSellNorm;
    public double[][] CloseGapBuyNorm;
    public double[][] CloseGapSellNorm;
    public double[][] OpenGapBuyPtAv;
    public double[][] OpenGapSellPtAv;
    public double[][] CloseGapBuyPtAv;
    public double[][] CloseGapSellPtAv;
    public double[][] OpenGapBuyNormAv;
    public double[][] OpenGapSellNormAv;
    public double[][] CloseGapBuyNormAv;
    public double[][] CloseGapSellNormAv;

    /// <summary>
    /// Every Slot array has length slotsCount and index i refers to the same slot in all of them.
    /// </summary>
    public LatencyMode[] SlotMode;
    public double[] SlotOrderVolume1;
    public double[] SlotOrderVolume2;
    public int[] SlotSessionBalancePt;
    public int[] SlotOpportunityInitialBalancePt;
    public int[] SlotFloatingProfitPt;
    public int[] SlotHiddenProfitPt;
    public double[] SlotHiddenProfitNormalized;
    public double[] SlotNextVolume1;
    public double[] SlotNextVolume2;

    public LatencySignalBroker[] SlotSignalBroker;
    public int[] SlotKeepHedgeOpenedCounter;

    /// <summary>
    /// Account-wide scalars; Clone copies each of them before any array.
    /// </summary>
    public int SessionProfitPt;
    public int InitialBalancePt;
    public int CurrentEquityPt;
    public int MaximumDrawdownPt;
    public int DrawdownThresholdPt;
    public double LiveEquity1;
    public double LiveEquity2;

    public int Opportunities1;
    public int Opportunities2;
    public int Toxic1;
    public int Toxic2;

    public int Positions1;
    public int Positions2;

    /// <summary>
    /// Leaves every array null, so such an instance cannot be a Clone destination: Clone would copy
    /// the scalars and then throw NullReferenceException on destination.FastAsk.Length.
    /// </summary>
    public AlgoLatencyDiagnosticsBase() : base()
    {
    }

    /// <summary>
    /// No count is checked. A zero count gives empty arrays. A negative count makes the array
    /// creation throw OverflowException.
    /// </summary>
    public AlgoLatencyDiagnosticsBase(int slotsCount, int fastCount,
                                      int signalCount, int slowCount)
    {
        FastBid = new double[fastCount];
        FastAsk = new double[fastCount];
        FastSpreadPt = new int[fastCount];
        FastSpreadAvPt = new int[fastCount];
        FastTime = new DateTime[fastCount];
        FastPingMs = new double[fastCount];
        FastBidDeviationPt = new double[fastCount];
        FastAskDeviationPt = new double[fastCount];
        FastBidMomentumPt = new double[fastCount];
        FastAskMomentumPt = new double[fastCount];
        FastVolatilityPt = new double[fastCount];

        SignalBid = new double[signalCount];
        SignalAsk = new double[signalCount];
        SignalSpreadPt = new int[signalCount];
        SignalSpreadAvPt = new int[signalCount];
        SignalTime = new DateTime[signalCount];
        SignalBidDeviationPt = new double[signalCount];
        SignalAskDeviationPt = new double[signalCount];
        SignalBidMomentumPt = new double[signalCount];
        SignalAskMomentumPt = new double[signalCount];
        SignalVolatilityPt = new double[signalCount];

        SlowBid = new double[slowCount];
        SlowAsk = new double[slowCount];
        SlowSpreadPt = new int[slowCount];
        SlowSpreadAvPt = new int[slowCount];
        SlowTime = new DateTime[slowCount];
        SlowBidDeviationPt = new double[slowCount];
        SlowAskDeviationPt = new double[slowCount];
        SlowBidMomentumPt = new double[slowCount];
        SlowAskMomentumPt = new double[slowCount];
        SlowVolatilityPt = new double[slowCount];

        // Outer arrays only; the rows are filled in by the loop below, and until then every row is
        // null.
        ShiftedFastAsk = new double[fastCount][];
        ShiftedFastBid = new double[fastCount][];

        OpenGapBuyPt = new double[fastCount][];
        OpenGapSellPt = new double[fastCount][];
        CloseGapBuyPt = new double[fastCount][];
        CloseGapSellPt = new double[fastCount][];
        OpenGapBuyNorm = new double[fastCount][];
        OpenGapSellNorm = new double[fastCount][];
        CloseGapBuyNorm = new double[fastCount][];
        CloseGapSellNorm = new double[fastCount][];
        OpenGapBuyPtAv = new double[fastCount][];
        OpenGapSellPtAv = new double[fastCount][];
        CloseGapBuyPtAv = new double[fastCount][];
        CloseGapSellPtAv = new double[fastCount][];
        OpenGapBuyNormAv = new double[fastCount][];
        OpenGapSellNormAv = new double[fastCount][];
        CloseGapBuyNormAv = new double[fastCount][];
        CloseGapSellNormAv = new double[fastCount][];
        // Row width comes from the signal group when it has members, otherwise from the slow
        // group. For example, signalCount 3 with slowCount 5 gives rows of 3, while signalCount 0
        // with slowCount 5 gives rows of 5. When both are zero every row is empty.
        var len = signalCount > 0 ? signalCount : slowCount;
        // ShiftedFastAsk.Length equals fastCount, so this one loop allocates a fresh row for all
        // eighteen grids at each fast index.
        for (var i = 0; i < ShiftedFastAsk.Length; i++)
        {
            ShiftedFastAsk[i] = new double[len];
            ShiftedFastBid[i] = new double[len];
            OpenGapBuyPt[i] = new double[len];
            OpenGapSellPt[i] = new double[len];
            CloseGapBuyPt[i] = new double[len];
            CloseGapSellPt[i] = new double[len];
            OpenGapBuyNorm[i] = new double[len];
            OpenGapSellNorm[i] = new double[len];
            CloseGapBuyNorm[i] = new double[len];
            CloseGapSellNorm[i] = new double[len];
            OpenGapBuyPtAv[i] = new double[len];
            OpenGapSellPtAv[i] = new double[len];
            CloseGapBuyPtAv[i] = new double[len];
            CloseGapSellPtAv[i] = new double[len];
            OpenGapBuyNormAv[i] = new double[len];
            OpenGapSellNormAv[i] = new double[len];
            CloseGapBuyNormAv[i] = new double[len];
            CloseGapSellNormAv[i] = new double[len];
        }

        // Slot arrays are sized by slotsCount, independent of the three feed counts.
        SlotOrderVolume1 = new double[slotsCount];
        SlotOrderVolume2 = new double[slotsCount];
        SlotMode = new LatencyMode[slotsCount];
        SlotSignalBroker = new LatencySignalBroker[slotsCount];
        SlotKeepHedgeOpenedCounter = new int[slotsCount];
        SlotSessionBalancePt = new int[slotsCount];
        SlotOpportunityInitialBalancePt = new int[slotsCount];
        SlotFloatingProfitPt = new int[slotsCount];
        SlotHiddenProfitPt = new int[slotsCount];
        SlotHiddenProfitNormalized = new double[slotsCount];
        SlotNextVolume1 = new double[slotsCount];
        SlotNextVolume2 = new double[slotsCount];
    }

    /// <summary>
    /// Copies into the destination's existing arrays rather than assigning array references. Later
    /// writes to the source arrays therefore do not appear in the destination. Every loop is
    /// bounded by the destination's lengths, so a source array that is shorter throws
    /// IndexOutOfRangeException. If that happens, the scalars and any earlier loops have already
    /// been copied.
    /// </summary>
    static public void Clone(AlgoLatencyDiagnosticsBase source, AlgoLatencyDiagnosticsBase destination)
    {
        // Base members first, then this class's scalars, then the arrays group by group.
        AlgoDiagnosticsBase.Clone(source, destination);
        destination.SessionProfitPt = source.SessionProfitPt;
        destination.InitialBalancePt = source.InitialBalancePt;
        destination.CurrentEquityPt = source.CurrentEquityPt;
        destination.MaximumDrawdownPt = source.MaximumDrawdownPt;
        destination.DrawdownThresholdPt = source.DrawdownThresholdPt;
        destination.LiveEquity1 = source.LiveEquity1;
        destination.LiveEquity2 = source.LiveEquity2;
        destination.Opportunities1 = source.Opportunities1;
        destination.Opportunities2 = source.Opportunities2;
        destination.Toxic1 = source.Toxic1;
        destination.Toxic2 = source.Toxic2;
        destination.Positions1 = source.Positions1;
        destination.Positions2 = source.Positions2;
        // Bounded by FastAsk alone; all eleven Fast arrays are read at the same index, so they
        // need the equal lengths the sized constructor gives them.
        for (var i = 0; i < destination.FastAsk.Length; i++)
        {
            destination.FastBid[i] = source.FastBid[i];
            destination.FastAsk[i] = source.FastAsk[i];
            destination.FastSpreadPt[i] = source.FastSpreadPt[i];
            destination.FastSpreadAvPt[i] = source.FastSpreadAvPt[i];
            destination.FastTime[i] = source.FastTime[i];
            destination.FastPingMs[i] = source.FastPingMs[i];
            destination.FastBidDeviationPt[i] = source.FastBidDeviationPt[i];
            destination.FastAskDeviationPt[i] = source.FastAskDeviationPt[i];
            destination.FastBidMomentumPt[i] = source.FastBidMomentumPt[i];
            destination.FastAskMomentumPt[i] = source.FastAskMomentumPt[i];
            destination.FastVolatilityPt[i] = source.FastVolatilityPt[i];
        }
        // Same pattern for the signal group; with signalCount zero the loop body never runs.
        for (var i = 0; i < destination.SignalAsk.Length; i++)
        {
            destination.SignalBid[i] = source.SignalBid[i];
            destination.SignalAsk[i] = source.SignalAsk[i];
            destination.SignalSpreadPt[i] = source.SignalSpreadPt[i];
            destination.SignalSpreadAvPt[i] = source.SignalSpreadAvPt[i];
            destination.SignalTime[i] = source.SignalTime[i];
            destination.SignalBidDeviationPt[i] = source.SignalBidDeviationPt[i];
            destination.SignalAskDeviationPt[i] = source.SignalAskDeviationPt[i];
            destination.SignalBidMomentumPt[i] = source.SignalBidMomentumPt[i];
            destination.SignalAskMomentumPt[i] = source.SignalAskMomentumPt[i];
            destination.SignalVolatilityPt[i] = source.SignalVolatilityPt[i];
        }
        // Same pattern for the slow group, bounded by SlowAsk.
        for (var i = 0; i < destination.SlowAsk.Length; i++)
        {
            destination.SlowBid[i] = source.SlowBid[i];
            destination.SlowAsk[i] = source.SlowAsk[i];
            destination.SlowSpreadPt[i] = source.SlowSpreadPt[i];
            destination.SlowSpreadAvPt[i] = source.SlowSpreadAvPt[i];
            destination.SlowTime[i] = source.SlowTime[i];
            destination.SlowBidDeviationPt[i] = source.SlowBidDeviationPt[i];
            destination.SlowAskDeviationPt[i] = source.SlowAskDeviationPt[i];
            destination.SlowBidMomentumPt[i] = source.SlowBidMomentumPt[i];
            destination.SlowAskMomentumPt[i] = source.SlowAskMomentumPt[i];
            destination.SlowVolatilityPt[i] = source.SlowVolatilityPt[i];
        }

        // The outer bound is the fast count. The inner bound is the width of each ShiftedFastAsk
        // row, and every other grid is indexed with it. This relies on all eighteen grids having
        // identically sized rows, as the constructor allocates them.
        for (var h = 0; h < destination.ShiftedFastAsk.Length; h++)
        {
            for (var i = 0; i < destination.ShiftedFastAsk[h].Length; i++)
            {
                destination.ShiftedFastBid[h][i] = source.ShiftedFastBid[h][i];
                destination.ShiftedFastAsk[h][i] = source.ShiftedFastAsk[h][i];
                destination.OpenGapBuyPt[h][i] = source.OpenGapBuyPt[h][i];
                destination.OpenGapSellPt[h][i] = source.OpenGapSellPt[h][i];
                destination.CloseGapBuyPt[h][i] = source.CloseGapBuyPt[h][i];
                destination.CloseGapSellPt[h][i] = source.CloseGapSellPt[h][i];
                destination.OpenGapBuyNorm[h][i] = source.OpenGapBuyNorm[h][i];
                destination.OpenGapSellNorm[h][i] = source.OpenGapSellNorm[h][i];
                destination.CloseGapBuyNorm[h][i] = source.CloseGapBuyNorm[h][i];
                destination.CloseGapSellNorm[h][i] = source.CloseGapSellNorm[h][i];
                destination.OpenGapBuyPtAv[h][i] = source.OpenGapBuyPtAv[h][i];
                destination.OpenGapSellPtAv[h][i] = source.OpenGapSellPtAv[h][i];
                destination.CloseGapBuyPtAv[h][i] = source.CloseGapBuyPtAv[h][i];
                destination.CloseGapSellPtAv[h][i] = source.CloseGapSellPtAv[h][i];
                destination.OpenGapBuyNormAv[h][i] = source.OpenGapBuyNormAv[h][i];
                destination.OpenGapSellNormAv[h][i] = source.OpenGapSellNormAv[h][i];
                destination.CloseGapBuyNormAv[h][i] = source.CloseGapBuyNormAv[h][i];
                destination.CloseGapSellNormAv[h][i] = source.CloseGapSellNormAv[h][i];
            }
        }
        // Bounded by SlotSessionBalancePt; all twelve slot arrays are copied at the same index.
        for (var i = 0; i < destination.SlotSessionBalancePt.Length; i++)
        {
            destination.SlotSessionBalancePt[i] = source.SlotSessionBalancePt[i];
            destination.SlotOpportunityInitialBalancePt[i] = source.SlotOpportunityInitialBalancePt[i];
            destination.SlotFloatingProfitPt[i] = source.SlotFloatingProfitPt[i];
            destination.SlotHiddenProfitPt[i] = source.SlotHiddenProfitPt[i];
            destination.SlotHiddenProfitNormalized[i] = source.SlotHiddenProfitNormalized[i];
            destination.SlotOrderVolume1[i] = source.SlotOrderVolume1[i];
            destination.SlotOrderVolume2[i] = source.SlotOrderVolume2[i];
            destination.SlotMode[i] = source.SlotMode[i];
            destination.SlotSignalBroker[i] = source.SlotSignalBroker[i];
            destination.SlotKeepHedgeOpenedCounter[i] = source.SlotKeepHedgeOpenedCounter[i];
            destination.SlotNextVolume1[i] = source.SlotNextVolume1[i];
            destination.SlotNextVolume2[i] = source.SlotNextVolume2[i];
        }
    }

    /// <summary>
    /// Collects the element at brokerIndex from each row of the grid, so it reads one column down
    /// the fast rows. For example, gaps {{1.5, 2}, {3, 4}} with brokerIndex 1 gives "{2,4}". Each
    /// value is written with the "G5" format, which keeps at most five significant digits, so
    /// 1.234567 becomes "1.2346".
    /// </summary>
    public static string FormatGaps(double[][] gaps, int brokerIndex)
    {
        var brokerGaps = new StringBuilder();
        brokerGaps.Append('{');
        // An empty outer array yields just "{}".
        for (var idx = 0; idx < gaps.Length; idx++)
        {
            // A comma goes before every value except the first, so no separator trails the last
            // one.
            if (idx > 0)
            {
                brokerGaps.Append(',');
            }
            // A row too short for the index makes the method fall back to column 0. Because the
            // parameter itself is overwritten, every later row also uses column 0. With rows of
            // length 2 and 3 and brokerIndex 2, both rows print element 0. An empty row still
            // throws IndexOutOfRangeException at index 0, and so does a negative brokerIndex.
            if (brokerIndex >= gaps[idx].Length)
            {
                brokerIndex = 0;
            }
            brokerGaps.Append(gaps[idx][brokerIndex].ToString("G5"));
        }
        brokerGaps.Append('}');
        return brokerGaps.ToString();
    }
}
