/*
 * Same two values and order as OneLegHiddenTakeProfitMode: FromEntry, then FromSignal.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum OneLegMultiTakeProfitMode
    {
        FromEntry,
        FromSignal,
    }
}
