namespace Braritro.Private7.Cloud.Abstractions.Models
{
    /// <summary>
    /// Settings for the "Latency.Linux" algorithm, which are the latency settings.
    /// </summary>
    public class AlgoLatencyLinuxModel : AlgoLatencyModel
    {
    }
}
