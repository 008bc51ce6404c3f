/*
 * Only three distinct values: Invisible and UsePoints equal Hidden, and NormalizedAndUsePoints
 * equals Visible.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum GapNormalizationVisibility
    {
        NotDefined,

        Hidden,

        Visible,

        Invisible = Hidden,

        UsePoints = Hidden,

        NormalizedAndUsePoints = Visible
    }
}
