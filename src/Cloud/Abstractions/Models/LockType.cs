/*
 * Buy, Sell or Full lock, each carrying a Description attribute string.
 */
using System.ComponentModel;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum LockType
    {
        [Description("locLockBuy")] Buy,
        [Description("locLockSell")] Sell,
        [Description("locLockFull")] Full,
    }
}
