/*
 * Declares a one-leg multi strategy over an AlgoOneLegMultiDiagnosticsBase, with a per-connector
 * tick, an int direction per slot and a bool close check at an entry price.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudOneLegMultiStrategy : IStrategy
    {
        void NewTick(int tickConnectorNo, AlgoOneLegMultiDiagnosticsBase data);

        int GetTradeDirection(int slotNumber, int fastFeedNo,
            AlgoOneLegMultiDiagnosticsBase data,
            bool allowLong, bool allowShort);

        bool CheckCloseConditions(int slotNumber, double entryPrice, AlgoOneLegMultiDiagnosticsBase data);
    }
}
