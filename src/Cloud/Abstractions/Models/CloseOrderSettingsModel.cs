namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// Order closing settings of a strategy.
    /// </summary>
    public class CloseOrderSettingsModel : BaseModel
    {
    }
}
