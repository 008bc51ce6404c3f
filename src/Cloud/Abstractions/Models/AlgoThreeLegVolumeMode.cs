/*
 * Same seven choices as AlgoThreeLegPointCostMode, in the same order, for volume.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AlgoThreeLegVolumeMode
    {
        None,
        MultiplyBySlow,
        MultiplyByHedging1,
        MultiplyByHedging2,
        DivideBySlow,
        DivideByHedging1,
        DivideByHedging2
    }
}
