/*
 * Tab modes Standard, Analyze, Backtest and BacktestMulti, valued 0 to 3.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum TabModes
    {
        Standard,
        Analyze,
        Backtest,
        BacktestMulti,
    }
}
