/*
 * BySlowSpread, BySlowSpreadAv or BySlowVolatility; there is no None value, so the default is
 * BySlowSpread.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum ProfitNormalizationMode
    {
        BySlowSpread,
        BySlowSpreadAv,
        BySlowVolatility,
    }
}
