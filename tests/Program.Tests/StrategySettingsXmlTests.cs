/*
 * Exercises the XML settings model of a trading strategy. A full round trip through XmlSerializer
 * must bring back every algorithm's sub-model, including nested option groups, while runtime state
 * stays out of the XML. The other tests cover values the model derives rather than stores: digits
 * and price format from Point, a file-system title, a random hex Guid, the execution-control
 * summary string, and which controls are editable for a given tab mode and start state.
 */
using System.Xml.Serialization;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class StrategySettingsXmlTests
{
    /// <summary>
    /// Serializes through the base type, so the root element and the members written are those
    /// XmlSerializer finds on TradeModelBase.
    /// </summary>
    static string Save(TradeModelBase model)
    {
        var writer = new StringWriter();
        new XmlSerializer(typeof(TradeModelBase)).Serialize(writer, model);
        return writer.ToString();
    }

    /// <summary>
    /// Uses the same serializer type as Save; the cast is needed because Deserialize returns
    /// object.
    /// </summary>
    static TradeModelBase Load(string xml) =>
        (TradeModelBase)new XmlSerializer(typeof(TradeModelBase)).Deserialize(new StringReader(xml));

    [Fact]
    public void EveryAlgorithmModelComesBackEqualAndRuntimeStateIsNotWritten()
    {
        var model = new TradeModelBase
        {
            Title = "Latency EURUSD", Algo = TradeAlgorithms.LatencyLinux, Point = 0.001M, Magic = 77,
            AlgoLatency = new AlgoLatencyModel { FixTP = 12, MinImpulse = 3 },
            AlgoLatencyLinux = new AlgoLatencyLinuxModel { Type = LatencyType.Hidden, SlotsCount = 4 },
            AlgoLatencyLinux2Leg = new AlgoLatencyLinux2LegModel { Symbol2 = "GBPUSD", OpenGap = 9, IpLinux = "localhost" },
            AlgoOneLegMulti = new AlgoOneLegMultiModel { TakeProfitPt = 21, UseTrailingStop = true },
            AlgoOneLegHidden = new AlgoOneLegHiddenModel { Volume2 = 0.3, UseMixer = true },
            AlgoControl = new AlgoControlModel { UseStartTime = true, StartTime = new TimeSpan(9, 30, 0) },
            AlgoTwoLegStandard = new AlgoTwoLegStandardModel { OpenGapPt = 40, PriceMultipliers = "1;2" },
            AlgoTwoLegFlowrider = new AlgoTwoLegFlowriderModel { CorrelationPeriod = 60 },
            AlgoTwoLegMarketLeader = new AlgoTwoLegMarketLeaderModel { MaxLag = 8 },
            AlgoThreeLeg = new AlgoThreeLegModel { Hedge2Side = AlgoThreeLegSide.Long, LatencyOpenGapPt = 33 },
        };
        // These nested groups are not created here, so the test relies on each sub-model starting
        // with them already in place.
        model.AlgoLatency.Options.NormalizedGap = true;
        model.AlgoLatency.Options.Deviation = true;
        model.AlgoLatency.GapRules.OpenGapNormalization = GapNormalizationMode.FixedThreshold;
        model.AlgoLatency.GapRules2.CloseGap = 4.5;
        model.AlgoLatency.Volume1.Volume = 0.2;
        model.AlgoLatency.SlippageControl.SlippageControlPt = 6;
        model.AlgoLatencyLinux.ExitRules.TakeProfit = 31;
        model.AlgoTwoLegStandard.OpenGapConfirmation.PeriodMs = 250;
        // Started, LastLog and GapBuy are runtime state; giving them non-default values lets the
        // test show they are neither written nor restored.
        model.Started = true;
        model.LastLog = "running";
        model.GapBuy = 1.5M;

        string xml = Save(model);
        var loaded = Load(xml);

        // Serializing the loaded copy again and comparing the text catches anything lost or added
        // in one round trip, on top of the field checks that follow.
        Assert.Equal(xml, Save(loaded));
        Assert.Equal(TradeAlgorithms.LatencyLinux, loaded.Algo);
        Assert.True(loaded.AlgoLatency.Options.NormalizedGap && loaded.AlgoLatency.Options.Deviation);
        Assert.Equal(GapNormalizationMode.FixedThreshold, loaded.AlgoLatency.GapRules.OpenGapNormalization);
        Assert.Equal(4.5, loaded.AlgoLatency.GapRules2.CloseGap);
        Assert.Equal(0.2, loaded.AlgoLatency.Volume1.Volume);
        Assert.Equal(6, loaded.AlgoLatency.SlippageControl.SlippageControlPt);
        Assert.Equal(12, loaded.AlgoLatency.FixTP);
        Assert.Equal(LatencyType.Hidden, loaded.AlgoLatencyLinux.Type);
        Assert.Equal(31, loaded.AlgoLatencyLinux.ExitRules.TakeProfit);
        Assert.Equal("GBPUSD", loaded.AlgoLatencyLinux2Leg.Symbol2);
        Assert.Equal(21, loaded.AlgoOneLegMulti.TakeProfitPt);
        Assert.Equal(0.3, loaded.AlgoOneLegHidden.Volume2);
        Assert.Equal(new TimeSpan(9, 30, 0), loaded.AlgoControl.StartTime);
        Assert.Equal(250, loaded.AlgoTwoLegStandard.OpenGapConfirmation.PeriodMs);
        Assert.Equal(60, loaded.AlgoTwoLegFlowrider.CorrelationPeriod);
        Assert.Equal(8, loaded.AlgoTwoLegMarketLeader.MaxLag);
        Assert.Equal(AlgoThreeLegSide.Long, loaded.AlgoThreeLeg.Hedge2Side);
        // Open and Close were never assigned, yet they must be non-null after loading.
        Assert.NotNull(loaded.Open);
        Assert.NotNull(loaded.Close);

        Assert.DoesNotContain("<Started>", xml);
        Assert.DoesNotContain("<LastLog>", xml);
        Assert.DoesNotContain("<GapBuy>", xml);
        Assert.False(loaded.Started);
        Assert.Null(loaded.LastLog);
        Assert.Equal(0M, loaded.GapBuy);

        // Digits must not be written as an element ahead of Open; after loading it comes from
        // Point 0.001, giving 3 digits and format F3, so 1.25 prints as 1.250.
        Assert.DoesNotContain("<Digits>", xml.Substring(0, xml.IndexOf("<Open")));
        Assert.Equal(3, loaded.Digits);
        Assert.Equal("F3", loaded.PriceFormat);
        Assert.Equal("1.250", loaded.FormatPrice(1.25M));
    }

    [Fact]
    public void PointGivesDigitsAndPriceFormat()
    {
        // A fresh model defaults to 5 digits, so prices print with five decimals.
        var model = new TradeModelBase();
        Assert.Equal(5, model.Digits);
        Assert.Equal("1.23450", model.FormatPrice(1.2345M));

        // Trailing zeros in Point don't count: 0.00010 gives 4 digits, not 5.
        model.Point = 0.00010M;
        Assert.Equal(4, model.Digits);
        Assert.Equal("F4", model.PriceFormat);

        // With Point 1 there are no digits and the format is empty, so 1.5 prints as is instead of
        // being rounded to a whole number.
        model.Point = 1M;
        Assert.Equal(0, model.Digits);
        Assert.Equal("", model.PriceFormat);
        Assert.Equal("1.5", model.FormatPrice(1.5M));
    }

    [Fact]
    public void TitlePathGuidAndExecutionControlString()
    {
        // Null characters become spaces and the outer whitespace is trimmed when the path name is
        // built.
        var model = new TradeModelBase { Title = "  \0Latency\0EURUSD " };
        Assert.Equal("Latency EURUSD", model.StrategyTitleToPath());

        // Each call replaces Guid with a new value of 64 lowercase hex characters.
        model.GenerateGuid();
        string first = model.Guid;
        model.GenerateGuid();
        Assert.Matches("^[0-9a-f]{64}$", first);
        Assert.NotEqual(first, model.Guid);

        // When disabled the summary shows only OFF. When enabled it lists the threshold in ms,
        // then the total and consecutive above-threshold limits, which default to 3000 ms and 3/3.
        Assert.Equal("Execution control: OFF", model.ExecutionControlString);
        model.ExecutionControlEnabled = true;
        Assert.Equal("Execution control: ON 3000 ms 3/3", model.ExecutionControlString);
        model.ExecutionThresholdMs = 1500;
        model.MaxExecutionsCountAboveThreshold = 4;
        model.MaxConsecutiveExecutionsCountAboveThreshold = 2;
        Assert.Equal("Execution control: ON 1500 ms 4/2", model.ExecutionControlString);
        model.ExecutionControlEnabled = false;
        Assert.Equal("Execution control: OFF", model.ExecutionControlString);
    }

    [Fact]
    public void EditabilityFollowsTabModeAndStarted()
    {
        // A started strategy locks group settings but still allows trade controls.
        var model = new TradeModelBase { Started = true };
        Assert.False(model.GroupControlEditable);
        Assert.True(model.TradeControlEditable);

        model.Started = false;
        Assert.True(model.GroupControlEditable);

        // Analyze mode locks both kinds of control; Backtest mode leaves both editable while the
        // strategy is stopped.
        model.TabMode = TabModes.Analyze;
        Assert.False(model.GroupControlEditable);
        Assert.False(model.TradeControlEditable);

        model.TabMode = TabModes.Backtest;
        Assert.True(model.GroupControlEditable);
        Assert.True(model.TradeControlEditable);
    }
}
