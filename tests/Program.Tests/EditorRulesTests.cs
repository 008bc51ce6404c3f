/*
 * Checks the editor rules that decide which settings are shown and which can be edited. Methods
 * and properties are looked up by name with binding flags that include non-public members, so a
 * rule is found whatever its access. The tests cover latency options that toggle whole groups and
 * the normalized fields of nested gap and exit rules, and the mode-driven fields of the volume,
 * gap and momentum models. They also cover the Hidden latency type and the two-leg and three-leg
 * fields that lock while Started.
 */
using System.Reflection;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class EditorRulesTests
{
    // The editor finds "<Name>Visibility" / "<Name>Enabled" by name, as the host does.
    static bool Ask(object model, string method) =>
        (bool)model.GetType().GetMethod(method, Any)!.Invoke(model, null)!;

    /// <summary>
    /// Reads a nested model by property name. As with Ask, a missing member ends in a
    /// NullReferenceException rather than a false result.
    /// </summary>
    static T Get<T>(object model, string property) => (T)model.GetType().GetProperty(property, Any)!.GetValue(model)!;

    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    [Theory]
    [InlineData(typeof(AlgoLatencyModel))]
    [InlineData(typeof(AlgoLatencyLinux2LegModel))]
    public void LatencyOptionsShowGroupsAndNormalizedFields(Type type)
    {
        var model = Activator.CreateInstance(type)!;
        // Every member is looked up by name, so one body serves both model types.
        GapRulesModel gapRules = Get<GapRulesModel>(model, "GapRules"), gapRules2 = Get<GapRulesModel>(model, "GapRules2");
        ExitRulesModel exitRules = Get<ExitRulesModel>(model, "ExitRules"), exitRules2 = Get<ExitRulesModel>(model, "ExitRules2");
        var options = Get<AlgoLatencyVisualModel>(model, "Options");
        // These edits stay in place through both rounds, so the normalized visibilities below
        // change only with the options flag.
        gapRules.OpenGapConfirmationPeriodMs = 100;
        gapRules2.UseCloseGap = true;
        exitRules.UseBreakeven = true;

        foreach (var flag in new[] { false, true })
        {
            options.Deviation = options.Momentum = options.Volatility = options.NormalizedGap = options.NormalizedProfit = flag;
            foreach (var group in new[] { "Deviation", "Momentum", "Volatility", "ProfitNormalization" })
                Assert.Equal(flag, Ask(model, group + "Visibility"));

            Assert.True(Ask(model, "GapRulesVisibility"));
            Assert.True(Ask(model, "ExitRulesVisibility"));
            // The results are not checked; the calls only require that the methods exist and
            // return bool, because a missing one throws.
            Ask(model, "GapRules2Visibility");
            Ask(model, "ExitRules2Visibility");
            // The flags set on the parent's Options are expected to reach the nested gap and exit
            // rule models.
            Assert.Equal(flag, gapRules.OpenGapNormalizationVisibility());
            Assert.Equal(flag, gapRules.OpenGapNormalizedVisibility());
            Assert.Equal(flag, gapRules.OpenGapNormalizedConfirmationThresholdVisibility());
            Assert.Equal(flag, gapRules2.CloseGapNormalizedVisibility());
            Assert.Equal(flag, exitRules.UseNormalizedTakeProfitVisibility());
            Assert.Equal(flag, exitRules.UseNormalizedBreakevenVisibility());
            Assert.Equal(flag, exitRules2.UseNormalizedStopLossVisibility());
        }
    }

    [Fact]
    public void VolumeAndGapRulesShowTheirFieldsByMode()
    {
        var volume = new VolumeControlModel { Mode = VolumeControlMode.Volume };
        Assert.True(volume.VolumeVisibility());
        Assert.False(volume.MultiplierVisibility());
        volume.Mode = VolumeControlMode.Multiplier;
        Assert.False(volume.VolumeVisibility());
        Assert.True(volume.MultiplierVisibility());
        volume.UseDynamic = true;
        // UseDynamic hides the multiplier, and leverage appears only once AllowDynamic is also on.
        Assert.False(volume.MultiplierVisibility());
        Assert.False(volume.LeverageVisibility());
        volume.AllowDynamic = true;
        Assert.True(volume.LeverageVisibility());
        // A new latency model's first volume shows the fixed volume field by default.
        Assert.True(new AlgoLatencyModel().Volume1.VolumeVisibility());

        var gap = new GapRulesModel { NormalizationVisibility = GapNormalizationVisibility.Visible, OpenGapNormalization = GapNormalizationMode.FixedThreshold };
        Assert.True(gap.OpenGapNormalizationVisibility());
        // FixedThreshold shows the mode selector but not the normalized value; BySlowSpread shows
        // both.
        Assert.False(gap.OpenGapNormalizedVisibility());
        gap.OpenGapNormalization = GapNormalizationMode.BySlowSpread;
        Assert.True(gap.OpenGapNormalizedVisibility());
        // The close-gap normalized field stays hidden while UseCloseGap is off.
        Assert.False(gap.CloseGapNormalizedVisibility());
        gap.UseCloseGap = true;
        gap.CloseGapNormalization = GapNormalizationMode.FixedThreshold;
        Assert.True(gap.CloseGapNormalizationVisibility());
        Assert.False(gap.CloseGapNormalizedVisibility());

        var momentum = new MomentumModel { PeriodType = MomentumPeriodTypes.Ticks };
        // The momentum period fields are reached through reflection and swap with PeriodType:
        // Ticks shows the tick count and Time shows the milliseconds.
        Assert.False(Ask(momentum, "PeriodMsVisibility"));
        Assert.True(Ask(momentum, "PeriodInTicksVisibility"));
        momentum.PeriodType = MomentumPeriodTypes.Time;
        Assert.True(Ask(momentum, "PeriodMsVisibility"));
        Assert.False(Ask(momentum, "PeriodInTicksVisibility"));
    }

    [Fact]
    public void HiddenTypeRules()
    {
        var model = new AlgoLatencyModel { FixTP = 10, FixTpPlusSignal = true };
        Assert.True(model.FixTPVisibility());
        Assert.False(model.HiddenToxicControlVisibility());
        Assert.False(model.Volume2Visibility());

        // Switching to Hidden clears FixTP from 10 to 0 and FixTpPlusSignal to false. It hides the
        // fixed exits and shows the hidden-only settings.
        model.Type = LatencyType.Hidden;
        Assert.Equal(0, model.FixTP);
        Assert.False(model.FixTpPlusSignal);
        Assert.False(model.FixTPVisibility());
        Assert.False(model.FixSLVisibility());
        Assert.True(model.HiddenToxicControlVisibility());
        Assert.True(model.Volume2Visibility());
        Assert.True(model.MinLockDurationMsVisibility());
        Assert.False(model.Shifter2Visibility());
        Assert.False(model.GapRules2Visibility());

        // The second-leg shifter, spread, gap and exit groups appear only with
        // UseDifferentSettings.
        model.UseDifferentSettings = true;
        Assert.True(model.Shifter2Visibility());
        Assert.True(model.SlowSpreadControl2Visibility());
        Assert.True(model.GapRules2Visibility());
        Assert.True(model.ExitRules2Visibility());
    }

    [Fact]
    public void TwoLegFieldsLockWhileStarted()
    {
        var standard = new AlgoTwoLegStandardModel();
        var flowrider = new AlgoTwoLegFlowriderModel();
        var leader = new AlgoTwoLegMarketLeaderModel();
        var threeLeg = new AlgoThreeLegModel();
        foreach (var started in new[] { false, true })
        {
            // One flag drives all four models, so each round checks the locked and unlocked states
            // together.
            standard.Started = flowrider.Started = leader.Started = threeLeg.Started = started;
            Assert.Equal(!started, standard.DigitsEnabled());
            Assert.Equal(!started, standard.SlotsCountEnabled());
            Assert.Equal(!started, standard.UseAutoShiftEnabled());
            Assert.Equal(!started, standard.AutoShiftPeriodEnabled());
            Assert.Equal(!started, flowrider.DigitsEnabled());
            Assert.Equal(!started, leader.DigitsEnabled());
            Assert.Equal(!started, threeLeg.DigitsEnabled());
            Assert.Equal(!started, threeLeg.SlotsCountEnabled());
        }
        // This is checked after the loop, with Started still true from its last round.
        Assert.False(leader.SlotsCountEnabled());
        standard.UseAutoShift = true;
        // With auto-shift on, the period is shown and the manual bid shift is hidden.
        Assert.True(standard.AutoShiftPeriodVisibility());
        Assert.False(standard.ManualShiftBidPtVisibility());
    }
}
