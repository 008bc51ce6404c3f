/*
 * General stop-loss origin: FromSignal (0) or FromEntry (1).
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum StopLossMode
    {
        FromSignal,
        FromEntry,
        
    }
}
