/*
 * Checks by reflection that the strategy factory interface carries a strategy attribute whose
 * version value combines five flags. It also checks that every interface returned by the factory's
 * methods is one of the eight ICloud…Strategy interfaces, and that each of those derives from
 * IStrategy.
 */
using System.Reflection;
using Braritro.Private7.Cloud.Abstractions;

namespace Program.Tests;

public class StrategyContractsTests
{
    [Fact]
    public void FactoryAttributeCarriesTheFiveFlags()
    {
        var attribute = typeof(ICloudStrategyFactory).GetCustomAttribute<CloudStrategyAttribute>()!;
        var flags = (CloudStrategy)attribute.Version;
        foreach (var flag in new[] { CloudStrategy.CFDV1, CloudStrategy.CFDV2, CloudStrategy.CFDV3, CloudStrategy.Premium2, CloudStrategy.Premium3 })
            Assert.True(flags.HasFlag(flag), flag.ToString());
        // HasFlag would still pass if extra bits were set, so the exact comparison pins the whole
        // value.
        Assert.Equal(31, attribute.Version);
    }

    [Fact]
    public void EveryStrategyInterfaceIsAnIStrategy()
    {
        var created = typeof(ICloudStrategyFactory).GetMethods().Select(m => m.ReturnType).ToList();
        var strategies = typeof(IStrategy).Assembly.GetTypes().Where(t => t.IsInterface && t.Name.StartsWith("ICloud") && t.Name.EndsWith("Strategy")).ToList();
        Assert.Equal(8, strategies.Count);
        Assert.All(created, t => Assert.Contains(t, strategies));
        Assert.All(strategies, t => Assert.True(typeof(IStrategy).IsAssignableFrom(t), t.Name));
        // The Linux latency contract stands on its own rather than extending the plain latency
        // one.
        Assert.False(typeof(ICloudLatencyStrategy).IsAssignableFrom(typeof(ICloudLatencyLinuxStrategy)));
    }
}
