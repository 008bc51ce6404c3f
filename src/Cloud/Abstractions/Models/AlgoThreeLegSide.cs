/*
 * Two sides, Long and Short, with default values 0 and 1.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AlgoThreeLegSide
    {
        Long,
        Short,
    }
}
