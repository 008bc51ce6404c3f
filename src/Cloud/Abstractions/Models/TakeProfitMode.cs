/*
 * Take-profit origin: FromEntry (0) or FromSignal (1), the reverse of StopLossMode.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum TakeProfitMode
    {
        FromEntry,
        FromSignal,
    }
}
