namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum PnlNormalizationVisibility
    {
        NotDefined,

        Hidden,

        Visible,
    }
}
