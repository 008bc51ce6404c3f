/*
 * Three distinct values: Invisible and Unified equal Hidden, and NormalizedAndUseUnified equals
 * Visible.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum PnlNormalizationVisibility
    {
        NotDefined,

        Hidden,

        Visible,

        Invisible = Hidden,

        Unified = Hidden,

        NormalizedAndUseUnified = Visible,
    }
}
