/*
 * None, six spread or volatility bases, or FixedThreshold, giving eight values numbered from 0.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum GapNormalizationMode
    {
        None,
        BySlowSpread,
        BySlowSpreadAv,
        ByFastSpread,
        ByFastSpreadAv,
        ByFastVolatility,
        BySlowVolatility,
        FixedThreshold,
    }
}
