namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// Order opening settings of a strategy.
    /// </summary>
    public class OpenOrderSettingsModelBase : BaseModel
    {
    }
}
