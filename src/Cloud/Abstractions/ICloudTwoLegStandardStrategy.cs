/*
 * Declares a two-leg standard strategy over an AlgoTwoLegStandardDiagnosticsBase, with members and
 * signatures matching ICloudTwoLegFlowriderStrategy. NewTick takes the ticking connector's number,
 * and the close check receives a slot, a maximum open time and slippage.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudTwoLegStandardStrategy : IStrategy
    {
        double[] PriceMultipliers { get; }

        void QuotesCalculated(AlgoTwoLegStandardDiagnosticsBase data);
        void NewTick(int tickConnectorNo, AlgoTwoLegStandardDiagnosticsBase data);

        int GetTradeDirection(AlgoTwoLegStandardDiagnosticsBase data, bool allowLong, bool allowShort);

        bool CheckCloseConditions(int slotNo, AlgoTwoLegStandardDiagnosticsBase data, DateTime maxOpenTime,
            int openSlippage, bool longCombination);
    }
}
