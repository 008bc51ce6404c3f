/*
 * Gap source: Price, Deviation or Momentum, valued 0, 1 and 2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum GapSource
    {
        Price,
        Deviation,
        Momentum,
    }
}
