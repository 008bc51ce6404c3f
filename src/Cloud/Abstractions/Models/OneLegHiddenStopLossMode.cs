/*
 * Stop loss counted from the signal, the default zero, or from entry.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum OneLegHiddenStopLossMode
    {
        FromSignal,
        FromEntry,
        
    }
}
