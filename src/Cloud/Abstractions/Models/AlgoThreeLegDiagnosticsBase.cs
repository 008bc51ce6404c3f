/*
 * Holds a diagnostics snapshot for a three-leg algorithm in public fields. It covers bid, ask,
 * spread and time for a fast leg, a slow leg and two hedging legs, synthetic and shifted fast
 * prices, buy and sell gap values, per-leg coefficients and next volumes, and per-slot arrays.
 * Clone fills an existing destination from a source. It first copies the base class fields through
 * AlgoDiagnosticsBase.Clone, then the scalar fields, then the per-slot arrays element by element,
 * and finally SessionProfitPt.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class AlgoThreeLegDiagnosticsBase : AlgoDiagnosticsBase
    {
        /// <summary>
        /// Prices and times are doubles and DateTime values, while spreads are whole numbers of
        /// points. The slow leg and the two hedging legs below repeat the same four-field layout.
        /// </summary>
        public double FastBid;
        public double FastAsk;
        public int FastSpreadPt;
        public DateTime FastTime;

        public double SlowBid;
        public double SlowAsk;
        public int SlowSpreadPt;
        public DateTime SlowTime;

        public double HedgingBid1;
        public double HedgingAsk1;
        public int HedgingSpreadPt1;
        public DateTime HedgingTime1;

        public double HedgingBid2;
        public double HedgingAsk2;
        public int HedgingSpreadPt2;
        public DateTime HedgingTime2;

        public double SyntheticBid;
        public double SyntheticAsk;

        public double ShiftedFastBid;
        public double ShiftedFastAsk;

        public int LatencyGapBuyPt;
        public int LatencyGapSellPt;

        public int StatisticalGapBuyPt;
        public int StatisticalGapSellPt;

        public double NextVolumeSlow;
        public double NextVolumeHedging1;
        public double NextVolumeHedging2;

        public double PricePtCoefSlow;
        public double PricePtCoefHedging1;
        public double PricePtCoefHedging2;

        public double VolumePtCoefSlow;
        public double VolumePtCoefHedging1;
        public double VolumePtCoefHedging2;

        public double PtCoefSlow;
        public double PtCoefHedging1;
        public double PtCoefHedging2;

        /// <summary>
        /// This array holds one entry per slot. Its length in the destination sets how many
        /// elements Clone copies from every per-slot array.
        /// </summary>
        public ThreeLegMode[] Mode;

        public double[] SlotProfitNormalizedPt;

        public double[] OrderProfitNormalizedPtSlow;
        public double[] OrderProfitNormalizedPtHedging1;
        public double[] OrderProfitNormalizedPtHedging2;

        public int[] OrderProfitPtSlow;
        public int[] OrderProfitPtHedging1;
        public int[] OrderProfitPtHedging2;

        public double[] VolumeSlow;
        public double[] VolumeHedging1;
        public double[] VolumeHedging2;

        public double SessionProfitPt;

        /// <summary>
        /// Both instances must already have all eleven per-slot arrays allocated. Every source and
        /// destination array must be at least as long as destination.Mode, otherwise the loop
        /// throws. The destination keeps its own arrays and only their contents are overwritten, so
        /// later writes to the source's arrays do not show up in the destination.
        /// </summary>
        public static void Clone(AlgoThreeLegDiagnosticsBase source, AlgoThreeLegDiagnosticsBase destination)
        {
            AlgoDiagnosticsBase.Clone(source, destination);

            destination.FastBid = source.FastBid;
            destination.FastAsk = source.FastAsk;
            destination.FastSpreadPt = source.FastSpreadPt;
            destination.FastTime = source.FastTime;

            destination.SlowBid = source.SlowBid;
            destination.SlowAsk = source.SlowAsk;
            destination.SlowSpreadPt = source.SlowSpreadPt;
            destination.SlowTime = source.SlowTime;

            destination.HedgingBid1 = source.HedgingBid1;
            destination.HedgingAsk1 = source.HedgingAsk1;
            destination.HedgingSpreadPt1 = source.HedgingSpreadPt1;
            destination.HedgingTime1 = source.HedgingTime1;

            destination.HedgingBid2 = source.HedgingBid2;
            destination.HedgingAsk2 = source.HedgingAsk2;
            destination.HedgingSpreadPt2 = source.HedgingSpreadPt2;
            destination.HedgingTime2 = source.HedgingTime2;

            destination.SyntheticBid = source.SyntheticBid;
            destination.SyntheticAsk = source.SyntheticAsk;

            destination.ShiftedFastBid = source.ShiftedFastBid;
            destination.ShiftedFastAsk = source.ShiftedFastAsk;

            destination.LatencyGapBuyPt = source.LatencyGapBuyPt;
            destination.LatencyGapSellPt = source.LatencyGapSellPt;

            destination.StatisticalGapBuyPt = source.StatisticalGapBuyPt;
            destination.StatisticalGapSellPt = source.StatisticalGapSellPt;

            destination.NextVolumeSlow = source.NextVolumeSlow;
            destination.NextVolumeHedging1 = source.NextVolumeHedging1;
            destination.NextVolumeHedging2 = source.NextVolumeHedging2;

            destination.PricePtCoefSlow = source.PricePtCoefSlow;
            destination.PricePtCoefHedging1 = source.PricePtCoefHedging1;
            destination.PricePtCoefHedging2 = source.PricePtCoefHedging2;

            destination.VolumePtCoefSlow = source.VolumePtCoefSlow;
            destination.VolumePtCoefHedging1 = source.VolumePtCoefHedging1;
            destination.VolumePtCoefHedging2 = source.VolumePtCoefHedging2;

            destination.PtCoefSlow = source.PtCoefSlow;
            destination.PtCoefHedging1 = source.PtCoefHedging1;
            destination.PtCoefHedging2 = source.PtCoefHedging2;

            // With a destination Mode of length 3, indices 0 to 2 of all eleven arrays are copied.
            // Any extra elements in longer arrays are left as they were, and a length of 0 copies
            // no per-slot data.
            for (int i = 0; i < destination.Mode.Length; i++)
            {
                destination.SlotProfitNormalizedPt[i] = source.SlotProfitNormalizedPt[i];

                destination.OrderProfitNormalizedPtSlow[i] = source.OrderProfitNormalizedPtSlow[i];
                destination.OrderProfitNormalizedPtHedging1[i] = source.OrderProfitNormalizedPtHedging1[i];
                destination.OrderProfitNormalizedPtHedging2[i] = source.OrderProfitNormalizedPtHedging2[i];

                destination.OrderProfitPtSlow[i] = source.OrderProfitPtSlow[i];
                destination.OrderProfitPtHedging1[i] = source.OrderProfitPtHedging1[i];
                destination.OrderProfitPtHedging2[i] = source.OrderProfitPtHedging2[i];

                destination.VolumeSlow[i] = source.VolumeSlow[i];
                destination.VolumeHedging1[i] = source.VolumeHedging1[i];
                destination.VolumeHedging2[i] = source.VolumeHedging2[i];

                destination.Mode[i] = source.Mode[i];
            }

            // The session total is a plain scalar, so copying it after the loop or before it gives
            // the same result.
            destination.SessionProfitPt = source.SessionProfitPt;
        }
    }
}
