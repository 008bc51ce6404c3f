/*
 * Checks the static Clone of five diagnostics snapshot types. A source is filled with distinct
 * values and a destination with arrays of the same shape but empty elements. Afterwards every
 * field must match, and no array at any depth may be shared. Other tests check how
 * AlgoLatencyDiagnosticsBase sizes its arrays from its four constructor counts, and how FormatGaps
 * prints under the invariant culture.
 */
using System.Globalization;
using System.Reflection;
using Braritro.Private7.Cloud.Abstractions.Diagnostics;
using Braritro.Private7.Cloud.Abstractions.Models;

namespace Program.Tests;

public class DiagnosticsSnapshotsTests
{
    /// <summary>
    /// Makes a value from a seed. DateTime adds seed seconds; an enum wraps by its member count, so
    /// seed 5 over 3 members gives the third; any other type converts the number.
    /// </summary>
    static object Value(Type type, int seed) =>
        type == typeof(DateTime) ? new DateTime(2026, 1, 1).AddSeconds(seed)
        : type.IsEnum ? Enum.GetValues(type).GetValue(seed % Enum.GetValues(type).Length)!
        : Convert.ChangeType(seed, type);

    static Array NewArray(Type type, int length, bool fill, ref int seed)
    {
        var array = Array.CreateInstance(type.GetElementType()!, length);
        for (int i = 0; i < length; i++)
            array.SetValue(type.GetElementType()!.IsArray ? NewArray(type.GetElementType()!, 2, fill, ref seed) : fill ? Value(type.GetElementType()!, ++seed) : null, i);
        return array;
    }

    // Gives every array field the same shape as in the source, as the owner of a snapshot does.
    static void Fill(object snapshot, bool values)
    {
        int seed = 1;
        foreach (var field in snapshot.GetType().GetFields())
        {
            if (field.FieldType.IsArray)
            {
                var existing = (Array)field.GetValue(snapshot);
                // With values off, an empty array is kept as it is. A null array is replaced by
                // one of length 3, and a non-empty one by a new array of its own length.
                if (existing == null || existing.Length > 0 || values)
                    field.SetValue(snapshot, NewArray(field.FieldType, existing?.Length > 0 ? existing.Length : 3, values, ref seed));
            }
            else if (values)
                field.SetValue(snapshot, Value(field.FieldType, ++seed));
        }
    }

    static void AssertCopied(object expected, object actual, string path)
    {
        if (expected is Array e)
        {
            // Distinct instances at every array level show that Clone copies elements rather than
            // references.
            Assert.NotSame(expected, actual);
            var a = (Array)actual;
            Assert.Equal(e.Length, a.Length);
            for (int i = 0; i < e.Length; i++)
                AssertCopied(e.GetValue(i)!, a.GetValue(i)!, $"{path}[{i}]");
        }
        else
            Assert.True(Equals(expected, actual), $"{path}: {expected} != {actual}");
    }

    [Theory]
    [InlineData(typeof(AlgoLatencyDiagnosticsBase))]
    [InlineData(typeof(AlgoOneLegHiddenDiagnosticsBase))]
    [InlineData(typeof(AlgoOneLegMultiDiagnosticsBase))]
    [InlineData(typeof(AlgoTwoLegStandardDiagnosticsBase))]
    [InlineData(typeof(AlgoThreeLegDiagnosticsBase))]
    public void CloneCopiesEveryValueAndSharesNoArray(Type type)
    {
        // The latency snapshot is built with small fixed counts; the others use their
        // parameterless constructors.
        object Create() => type == typeof(AlgoLatencyDiagnosticsBase) ? new AlgoLatencyDiagnosticsBase(2, 3, 2, 2) : Activator.CreateInstance(type)!;
        var source = Create();
        var destination = Create();
        Fill(source, true);
        Fill(destination, false);

        // Clone is found as a public static method and called with the source first, then the
        // destination.
        type.GetMethod("Clone", BindingFlags.Public | BindingFlags.Static)!.Invoke(null, [source, destination]);

        foreach (var field in type.GetFields())
            AssertCopied(field.GetValue(source)!, field.GetValue(destination)!, field.Name);
    }

    [Fact]
    public void LatencySnapshotIsSizedByTheCounts()
    {
        var withSignals = new AlgoLatencyDiagnosticsBase(2, 3, 4, 5);
        // With counts 2, 3, 4, 5, the slot arrays follow the first count, the fast arrays the
        // second, the signal arrays the third and the slow arrays the fourth.
        Assert.Equal(3, withSignals.FastBid.Length);
        Assert.Equal(4, withSignals.SignalVolatilityPt.Length);
        Assert.Equal(5, withSignals.SlowTime.Length);
        Assert.Equal(2, withSignals.SlotNextVolume2.Length);
        Assert.Equal(3, withSignals.CloseGapSellNormAv.Length);
        Assert.All(withSignals.OpenGapBuyPt, row => Assert.Equal(4, row.Length));

        var slowOnly = new AlgoLatencyDiagnosticsBase(1, 3, 0, 2);
        // A signal count of 0 gives empty signal arrays, while the ShiftedFastBid rows take the
        // fourth count.
        Assert.Empty(slowOnly.SignalBid);
        Assert.All(slowOnly.ShiftedFastBid, row => Assert.Equal(2, row.Length));
    }

    [Fact]
    public void GapTextAndQuoteSnapshot()
    {
        var culture = CultureInfo.CurrentCulture;
        // The culture is forced to invariant so that decimals print with a point. It is restored
        // in finally even when an assertion fails.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // 12.345678 is expected as 12.346, with three decimals.
            Assert.Equal("{0.5,12.346}", AlgoLatencyDiagnosticsBase.FormatGaps([[0, 0.5], [1, 12.345678]], 1));
            Assert.Equal("{3,4,5}", AlgoLatencyDiagnosticsBase.FormatGaps([[1, 2, 3], [4, 8], [5, 6, 7]], 2));
            Assert.Equal("{}", AlgoLatencyDiagnosticsBase.FormatGaps([], 0));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }

        Assert.Equal(5, new QuotesDiagnostics(5).Digits);
        Assert.Equal(0, new QuotesDiagnostics().Digits);
    }
}
