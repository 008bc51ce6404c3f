/*
 * Declares creators for eight strategy kinds, each taking a TradeModelBase. The latency and
 * one-leg multi creators also take provider counts or a flag for separate signal providers, and
 * the one-leg hidden creator takes that flag. CreateLatencyStrategy and CreateLatencyLinuxStrategy
 * take identical parameters and differ only in the interface they return.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Braritro.Private7.Cloud.Abstractions
{
    /// <summary>
    /// The five CloudStrategy values are combined with bitwise OR into a single attribute argument.
    /// </summary>
    [CloudStrategy(CloudStrategy.CFDV1 | CloudStrategy.CFDV2 | CloudStrategy.CFDV3 | CloudStrategy.Premium2 |
                   CloudStrategy.Premium3)]
    public interface ICloudStrategyFactory
    {
        ICloudLatencyStrategy CreateLatencyStrategy(int fastProvidersCount, int signalProvidersCount,
            int slowProvidersCount, TradeModelBase model);

        ICloudOneLegMultiStrategy CreateOneLegMulti(int fastProvidersCount, bool separateSignalProviders,
            TradeModelBase model);

        ICloudOneLegHiddenStrategy CreateOneLegHidden(bool separateSignalProviders, TradeModelBase model);

        ICloudOneLegStrategy CreateOneLeg(TradeModelBase model);

        ICloudTwoLegLockStrategy CreateTwoLegLock(TradeModelBase model);

        ICloudTwoLegStandardStrategy CreateTwoLegStandard(TradeModelBase model);

        ICloudTwoLegFlowriderStrategy CreateTwoLegFlowrider(TradeModelBase model);

        ICloudLatencyLinuxStrategy CreateLatencyLinuxStrategy(int fastProvidersCount, int signalProvidersCount,
            int slowProvidersCount, TradeModelBase model);
    }
}
