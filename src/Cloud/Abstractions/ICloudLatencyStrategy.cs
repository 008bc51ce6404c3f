/*
 * Declares a latency strategy whose methods all take an AlgoLatencyDiagnosticsBase holding shared
 * state, most of them with a slot number. Its members and signatures match
 * ICloudLatencyLinuxStrategy exactly, and the factory returns one or the other from creators with
 * identical parameters.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudLatencyStrategy : IStrategy
    {
        bool QuotesFilled { get; }
        bool ImmediatelyEntry { get; }

        AlgoTickEvent NewTick(AlgoTickEvent tick, AlgoLatencyDiagnosticsBase data, bool allowSamePrices);

        void SlotWaitingEntry1(int slotNumber, AlgoLatencyDiagnosticsBase data);

        void NormalizeProfits(int slotNumber, AlgoLatencyDiagnosticsBase data);

        /// <summary>
        /// allowLong and allowShort are passed with the signal indexes, and both order open times
        /// may be null.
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
