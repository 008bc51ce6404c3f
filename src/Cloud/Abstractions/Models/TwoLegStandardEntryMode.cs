/*
 * Two-leg entry by Gap, the default zero, or by Basket.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum TwoLegStandardEntryMode
    {
        Gap,
        Basket
    }
}
