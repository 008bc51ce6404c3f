/*
 * Take profit from entry (0) or signal (1), the reverse of the stop-loss order.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum OneLegHiddenTakeProfitMode
    {
        FromEntry,
        FromSignal,
    }
}
