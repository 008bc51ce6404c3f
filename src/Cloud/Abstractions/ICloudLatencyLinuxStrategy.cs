/*
 * Declares a latency strategy whose methods all take an AlgoLatencyDiagnosticsBase, so state
 * travels in the caller's data object; most of them also take a slot number. NewTick maps one
 * AlgoTickEvent to another, and GetTradeDirection returns an int for a slot. Its members and
 * signatures match ICloudLatencyStrategy exactly.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudLatencyLinuxStrategy : IStrategy
    {
        bool QuotesFilled { get; }
        bool ImmediatelyEntry { get; }

        AlgoTickEvent NewTick(AlgoTickEvent tick, AlgoLatencyDiagnosticsBase data, bool allowSamePrices);

        void SlotWaitingEntry1(int slotNumber, AlgoLatencyDiagnosticsBase data);

        void NormalizeProfits(int slotNumber, AlgoLatencyDiagnosticsBase data);

        /// <summary>
        /// The two order open times are nullable, so a side without a time passes null.
        /// </summary>
        int GetTradeDirection(int slotNumber, int fastFeedIndex,
            int indexToBuy, int indexToSell,
            DateTime? buyOrderOpenTime, DateTime? sellOrderOpenTime,
            AlgoLatencyDiagnosticsBase data,
            bool allowLong, bool allowShort);

        string CloseReason { get; }

        void EntryConfirmed(int slotNo, AlgoLatencyDiagnosticsBase data, int brokerIndexWithVirtualOrder,
            int openSlippagePt);

        bool CheckCloseConditions(int slotNo, AlgoLatencyDiagnosticsBase data);

        void ExitConfirmed(AlgoLatencyDiagnosticsBase data);
    }
}
