/*
 * Declares a one-leg hidden strategy whose methods each take an AlgoOneLegHiddenDiagnosticsBase
 * carrying shared state. NewTick takes the number of the connector that ticked. GetTradeDirection
 * returns an int from separate long and short signal indexes, with allowLong and allowShort passed
 * alongside. CloseReason is a separate string property.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudOneLegHiddenStrategy : IStrategy
    {
        void EntryConfirmed(AlgoOneLegHiddenDiagnosticsBase data);

        void ExitConfirmed(AlgoOneLegHiddenDiagnosticsBase data);

        void NewTick(int tickConnectorNo, AlgoOneLegHiddenDiagnosticsBase data);

        int GetTradeDirection(int slotNumber,
            int indexToFindLongSignal, int indexToFindShortSignal,
            DateTime? buyOrderOpenTime, DateTime? sellOrderOpenTime,
            AlgoOneLegHiddenDiagnosticsBase data,
            bool allowLong, bool allowShort);

        string CloseReason { get; }

        bool CheckCloseConditions(int slotNo, AlgoOneLegHiddenDiagnosticsBase data, int connectorNoWithVirtualOrder,
            bool oneOrderSideIsLong,
            int openSlippagePt);
    }
}
