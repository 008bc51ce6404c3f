/*
 * Same two values and order as OneLegHiddenStopLossMode: FromSignal, then FromEntry.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum OneLegMultiStopLossMode
    {
        FromSignal,
        FromEntry,
        
    }
}
