/*
 * Source: SlowSpread, SlowSpreadAv, FastSpread or FastSpreadAv, with values 0 to 3.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum GapModificatorSource
    {
        SlowSpread,
        SlowSpreadAv,
        FastSpread,
        FastSpreadAv,
    }
}
