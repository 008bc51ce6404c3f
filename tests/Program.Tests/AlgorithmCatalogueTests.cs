/*
 * Checks the static algorithm catalogue, the tab-mode helpers and the backtest start and stop
 * window of AlgoControlModel. The catalogue test changes shared static state: the "Custom" entry
 * it appends stays in TradeAlgorithms.Algos for the rest of the test run.
 */
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class AlgorithmCatalogueTests
{
    [Fact]
    public void CatalogueListsTheAlgorithmsAndAppendsNewOnes()
    {
        Assert.Equal(TradeAlgorithms.OneLeg, TradeAlgorithms.Algos[0]);
        Assert.Contains("Latency", TradeAlgorithms.Algos);
        Assert.Contains("Latency.Linux", TradeAlgorithms.Algos);
        Assert.Contains("Latency.Linux.2Leg", TradeAlgorithms.Algos);
        // "Latency.Linux" and "LatencyLinux" are both expected, as separate entries.
        Assert.Contains("LatencyLinux", TradeAlgorithms.Algos);
        Assert.Contains(TradeAlgorithms.ThreeLeg, TradeAlgorithms.Algos);
        Assert.Equal("ThreeLeg", TradeAlgorithms.ThreeLeg);

        int count = TradeAlgorithms.Algos.Count;
        TradeAlgorithms.InsertAlgo("Custom");
        Assert.Equal(count + 1, TradeAlgorithms.Algos.Count);
        // InsertAlgo appends, so the new name is last and the count grows by exactly one.
        Assert.Equal("Custom", TradeAlgorithms.Algos[^1]);
    }

    [Fact]
    public void TabModeTests()
    {
        Assert.True(TabModes.Standard.IsStandard());
        Assert.False(TabModes.Analyze.IsStandard());
        Assert.True(TabModes.Analyze.IsAnalysis());
        Assert.False(TabModes.Backtest.IsAnalysis());
        Assert.True(TabModes.Backtest.IsBacktest());
        // BacktestMulti counts as a backtest as well, while only BacktestMulti counts as multi.
        Assert.True(TabModes.BacktestMulti.IsBacktest());
        Assert.False(TabModes.Standard.IsBacktest());
        Assert.True(TabModes.BacktestMulti.IsBacktestMulti());
        Assert.False(TabModes.Backtest.IsBacktestMulti());
    }

    [Fact]
    public void BacktestWindowGivesStartAndStopTimesOrNull()
    {
        var control = new AlgoControlModel
        {
            UseBacktest = true,
            StartDate = new DateTime(2026, 3, 2, 17, 45, 0),
            StartTime = new TimeSpan(9, 30, 0),
            StopDate = new DateTime(2026, 3, 6, 8, 0, 0),
        };
        // While UseStartTime and UseStopTime are off, both times are null even with dates set.
        Assert.Null(control.GetStartTime());
        Assert.Null(control.GetStopTime());
        Assert.False(control.StartTimeVisibility());

        control.UseStartTime = control.UseStopTime = true;
        // Only the day of StartDate is kept: its 17:45 is replaced by the StartTime of 9:30. The
        // stop side ends at 23:59:59 on StopDate's day, and the 8:00 in StopDate is ignored.
        Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), control.GetStartTime());
        Assert.Equal(new DateTime(2026, 3, 6, 23, 59, 59), control.GetStopTime());
        Assert.True(control.StartTimeVisibility());
        Assert.True(control.StopDateVisibility());

        control.UseBacktest = false;
        Assert.False(control.StopDateVisibility());
        // Turning UseBacktest off hides the stop date, yet a start time is still given.
        Assert.NotNull(control.GetStartTime());
    }
}
