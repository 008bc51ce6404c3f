/*
 * NotSet is the zero default, ahead of Trade, Maintaining and CloseAll.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum TradeSchedulerAction
    {
        NotSet,
        Trade,
        Maintaining,
        CloseAll,
    }
}
