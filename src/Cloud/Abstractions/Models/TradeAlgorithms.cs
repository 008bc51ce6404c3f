/*
 * Defines algorithm identifiers as string constants and gathers them in one static, shared list,
 * Algos. InsertAlgo appends further names to that list, and every caller sees the change.
 */
namespace Braritro.Private7.Cloud.Abstractions.Models;

public class TradeAlgorithms
{
    public const string OneLeg = "OneLeg";
    public const string TwoLegLock = "TwoLegLock";
    public const string MultiLegSpread = "MultiLegSpread";
    public const string TwoLegSimpleHedge = "TwoLegSimpleHedge";
    public const string OneLegMulti = "OneLegMulti";
    public const string OneLegHidden = "OneLegHidden";
    public const string Latency = "Latency";
    public const string Flowrider = "Flowrider";
    public const string MarketLeader = "MarketLeader";
    public const string TradeOneLegHedge = "TradeOneLegHedge";
    /// <summary>
    /// LatencyLinux maps to "Latency.Linux" and LatencyLinux2 maps to "LatencyLinux", so the
    /// constant names and the string values do not match.
    /// </summary>
    public const string LatencyLinux = "Latency.Linux";
    public const string LatencyLinux2Leg = "Latency.Linux.2Leg";
    public const string LatencyLinux2 = "LatencyLinux";
    public const string TwoLegStandard = "TwoLegStandard";
    /// <summary>
    /// nameof gives the identifier itself, so ThreeLeg is "ThreeLeg". Remote and Copier work the
    /// same way.
    /// </summary>
    public const string ThreeLeg = nameof(ThreeLeg);
    public const string Remote = nameof(Remote);
    public const string Copier = nameof(Copier);

    /// <summary>
    /// The list order differs from the declaration order. For example, Flowrider, MarketLeader and
    /// TradeOneLegHedge come last.
    /// </summary>
    public static List<string> Algos { get; } =
        [
            OneLeg,
            TwoLegLock,
            MultiLegSpread,
            TwoLegSimpleHedge,
            OneLegMulti,
            OneLegHidden,
            Latency,
            LatencyLinux,
            LatencyLinux2Leg,
            LatencyLinux2,
            TwoLegStandard,
            ThreeLeg,
            Remote,
            Copier,
            Flowrider,
            MarketLeader,
            TradeOneLegHedge
        ];

    public static void InsertAlgo(string algo)
    {
        // List.Add appends at the end without checking, so inserting a name that is already
        // present creates a second entry.
        Algos.Add(algo);
    }
}
