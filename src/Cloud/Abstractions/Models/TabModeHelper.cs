/*
 * IsBacktest is true for both Backtest and BacktestMulti, while IsBacktestMulti matches only
 * BacktestMulti.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

public static class TabModeHelper
{
    public static bool IsStandard(this TabModes mode) => mode == TabModes.Standard;
    public static bool IsAnalysis(this TabModes mode) => mode == TabModes.Analyze;
    public static bool IsBacktest(this TabModes mode) => mode == TabModes.Backtest || mode == TabModes.BacktestMulti;
    public static bool IsBacktestMulti(this TabModes mode) => mode == TabModes.BacktestMulti;
}
