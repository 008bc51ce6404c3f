/*
 * Checks the From copy methods of latency and one-leg models by comparing the XML of source and
 * target, so any serialized setting left behind fails the test. Each test keeps references to the
 * target's nested models before the copy and expects the same instances afterwards. From therefore
 * writes into the existing nested models instead of replacing them or sharing the source's.
 */
using System.Xml.Serialization;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class SettingsCopyTests
{
    /// <summary>
    /// Serializes into a string with a fresh XmlSerializer for T, so two models compare by their
    /// whole serialized content.
    /// </summary>
    static string Xml<T>(T model)
    {
        var writer = new StringWriter();
        new XmlSerializer(typeof(T)).Serialize(writer, model);
        return writer.ToString();
    }

    [Fact]
    public void LatencyModelCopiesEverySettingIntoItsOwnNestedModels()
    {
        // The initializer sets Type before FixTP, so the source itself keeps FixTP 5 and
        // FixTpPlusSignal despite the Hidden reset.
        var source = new AlgoLatencyModel { Digits = 3, MinImpulse = 4, Type = LatencyType.Hidden, FixTP = 5, FixTpPlusSignal = true, UseDifferentSettings = true };
        // Each nested model gets a non-default value, so any nested copy that is left out shows up
        // as an XML difference.
        source.AbuseControl.MaximumOrders = 9;
        source.SlippageControl.SlippageControlPt = 7;
        source.SlippageControl.Enabled = true;
        source.ExecutionControl.ExecutionThresholdMs = 900;
        source.SessionControl.MaximumDrawdownPercent = 25;
        source.HiddenToxicControl.KeepHedgeOpenedTimes = 3;
        source.Volume2.Multiplier = 2.5;
        source.Momentum.PeriodMs = 700;
        source.Volatility.PriceChannel.PeriodInTicks = 17;
        source.GapRules.OpenGap = 22;
        source.GapRules2.UseCloseGap = true;
        source.ExitRules2.TrailingStop = 8;
        source.Shifter2.ManualShiftAskPt = 2;
        source.Options.NormalizedProfit = true;
        var target = new AlgoLatencyModel();
        var gapRules = target.GapRules;
        var options = target.Options;
        var slippage = target.SlippageControl;

        target.From(source);

        Assert.Equal(Xml(source), Xml(target));
        Assert.Same(gapRules, target.GapRules);
        Assert.Same(options, target.Options);
        Assert.Same(slippage, target.SlippageControl);
        // The target keeps its own instance, distinct from the source's, so later edits to one
        // model do not reach the other.
        Assert.NotSame(source.GapRules, target.GapRules);
        Assert.Equal(7, target.SlippageControl.SlippageControlPt);
        // Type is copied before FixTP, so the reset done by Hidden does not win.
        Assert.Equal(5, target.FixTP);
        Assert.True(target.FixTpPlusSignal);
    }

    [Fact]
    public void TwoLegLatencyModelKeepsItsTwoLegSettings()
    {
        var source = new AlgoLatencyLinux2LegModel { IpLinux = "localhost", VolumeTrade = 0.5, Symbol2 = "GBPUSD", VolumeTrade2 = 0.7, OpenGap = 11, CloseGap = 3, Digits = 2 };
        source.Options.Momentum = true;
        source.SessionControl.InitialBalancePt = 5000;
        var target = new AlgoLatencyLinux2LegModel();
        var options = target.Options;

        target.From(source);

        // Beyond the XML match, the two-leg fields are also checked one by one.
        Assert.Equal(Xml(source), Xml(target));
        Assert.Equal("localhost", target.IpLinux);
        Assert.Equal(0.5, target.VolumeTrade);
        Assert.Equal("GBPUSD", target.Symbol2);
        Assert.Equal(0.7, target.VolumeTrade2);
        Assert.Equal(11, target.OpenGap);
        Assert.Equal(3, target.CloseGap);
        Assert.Same(options, target.Options);
        Assert.True(target.Options.Momentum);
    }

    [Fact]
    public void OneLegModelsCopyEverySetting()
    {
        var multi = new AlgoOneLegMultiModel { Digits = 2, Volume = 0.4, UseCloseGap = true, TrailingStopPt = 6, StopLossMode = (OneLegMultiStopLossMode)1 };
        multi.SlippageControl.SlippageControlPt = 5;
        multi.Shifter.UseAutoShift = true;
        var multiTarget = new AlgoOneLegMultiModel();
        var multiShifter = multiTarget.Shifter;
        multiTarget.From(multi);
        Assert.Equal(Xml(multi), Xml(multiTarget));
        // The one-leg models also keep their own Shifter and SpreadAveraging instances through
        // From.
        Assert.Same(multiShifter, multiTarget.Shifter);

        var hidden = new AlgoOneLegHiddenModel { Digits = 4, Volume1 = 0.2, MinLockDurationMs = 80, UseMaxSpreadSlow = true, TakeProfitMode = (OneLegHiddenTakeProfitMode)1 };
        hidden.SlippageControl.SlippageControlPt = 8;
        hidden.SpreadAveraging.PeriodMs = 123;
        var hiddenTarget = new AlgoOneLegHiddenModel();
        var hiddenAveraging = hiddenTarget.SpreadAveraging;
        hiddenTarget.From(hidden);
        Assert.Equal(Xml(hidden), Xml(hiddenTarget));
        Assert.Same(hiddenAveraging, hiddenTarget.SpreadAveraging);
        Assert.Equal(8, hiddenTarget.SlippageControl.SlippageControlPt);
    }
}
