/*
 * Point-cost adjustment: none, or multiply or divide by Slow, Hedging1 or Hedging2.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum AlgoThreeLegPointCostMode
    {
        None,
        MultiplyBySlow,
        MultiplyByHedging1,
        MultiplyByHedging2,
        DivideBySlow,
        DivideByHedging1,
        DivideByHedging2,
    }
}
