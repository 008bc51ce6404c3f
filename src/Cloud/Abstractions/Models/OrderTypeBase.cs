/*
 * Market, Limit and Stop; OrderType in Enums adds a fourth, StopLoss.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public enum OrderTypeBase
    {
        Market,
        Limit,
        Stop,
    }
}
