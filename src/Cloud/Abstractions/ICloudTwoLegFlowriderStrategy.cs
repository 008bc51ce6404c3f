/*
 * Declares a two-leg strategy over an AlgoTwoLegStandardDiagnosticsBase, with members and
 * signatures matching ICloudTwoLegStandardStrategy. PriceMultipliers exposes a double array, and
 * the close check takes a maximum open time.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    public interface ICloudTwoLegFlowriderStrategy : IStrategy
    {
        double[] PriceMultipliers { get; }

        void QuotesCalculated(AlgoTwoLegStandardDiagnosticsBase data);
        void NewTick(int tickConnectorNo, AlgoTwoLegStandardDiagnosticsBase data);

        int GetTradeDirection(AlgoTwoLegStandardDiagnosticsBase data, bool allowLong, bool allowShort);

        bool CheckCloseConditions(int slotNo, AlgoTwoLegStandardDiagnosticsBase data, DateTime maxOpenTime,
            int openSlippage, bool longCombination);
    }
}
