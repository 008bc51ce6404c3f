/*
 * Checks the numeric helpers: volume rounding and dynamic sizing, profit normalization by a chosen
 * source, the point size derived from digits, and the parsing of a separated list into a
 * fixed-length array of numbers.
 */
using Braritro.Private7.Cloud.Abstractions.Detail;
using Braritro.Private7.Cloud.Abstractions.Models;
using Braritro.Private7.Cloud.Abstractions.Processors;

namespace Program.Tests;

public class SizingAndNormalizationTests
{
    [Fact]
    public void VolumeRoundsToStepWithinMinAndMax()
    {
        // 0.137 rounds to the 0.01 step as 0.14. 0.02 is raised to the second argument, 0.1. 7.3
        // is capped at 2 by the third argument, and a third argument of 0 leaves 7.3 uncapped.
        Assert.Equal(0.14, VolumeCalculator.RoundVolume(0.137, 0.01, 50, 0.01), 10);
        Assert.Equal(0.1, VolumeCalculator.RoundVolume(0.02, 0.1, 50, 0.01), 10);
        Assert.Equal(2, VolumeCalculator.RoundVolume(7.3, 0.01, 2, 0.1), 10);
        Assert.Equal(7.3, VolumeCalculator.RoundVolume(7.3, 0.01, 0, 0.1), 10);

        Assert.Equal(1000 * 100 / (1.1 * 100000), VolumeCalculator.GetDynamicVolume(1000, 1.1, 100000, 100), 10);
        // The first case is 1000 × 100 / 110000, about 0.909. A zero second or third argument
        // gives 0.
        Assert.Equal(0, VolumeCalculator.GetDynamicVolume(1000, 0, 100000, 100));
        Assert.Equal(0, VolumeCalculator.GetDynamicVolume(1000, 1.1, 0, 100));
    }

    [Fact]
    public void ProfitIsNormalizedByTheChosenSource()
    {
        var normalizer = new ProfitNormalizer();
        normalizer.Prepare(ProfitNormalizationMode.BySlowSpread, 2, 3, 4);
        Assert.True(normalizer.CanNormalize());
        // Each mode divides by its own argument: BySlowSpread by the first (6/2 = 3),
        // BySlowSpreadAv by the second (6/3 = 2) and BySlowVolatility by the third (6/4 = 1.5). A
        // zero divisor disables normalization.
        Assert.Equal(3, normalizer.Normalize(6));
        normalizer.Prepare(ProfitNormalizationMode.BySlowSpreadAv, 2, 3, 4);
        Assert.Equal(2, normalizer.Normalize(6));
        normalizer.Prepare(ProfitNormalizationMode.BySlowVolatility, 2, 3, 4);
        Assert.Equal(1.5, normalizer.Normalize(6));
        normalizer.Prepare(ProfitNormalizationMode.BySlowVolatility, 2, 3, 0);
        Assert.False(normalizer.CanNormalize());
    }

    [Fact]
    public void PointFromDigitsAndValuesFromASettingString()
    {
        var point = new InternalPointCalculator();
        Assert.Equal(1.0, point.Point);
        point.Recalculate(5);
        Assert.Equal(0.00001, point.Point, 15);
        Assert.Equal(100000, point.PointInv, 6);
        point.Recalculate(2);
        Assert.Equal(0.01, point.Point, 15);

        // ';' separates entries and ',' reads as a decimal mark. The unreadable "x" is dropped,
        // and missing slots repeat the last value, or take the default 9 when nothing parsed.
        // Extra entries are cut off.
        Assert.Equal(new[] { 1.5, 2, 2, 2 }, new DoubleArrayPreference(4, 9, "1,5;x;2").Values);
        Assert.Equal(new[] { 9.0, 9 }, new DoubleArrayPreference(2, 9, "x;;").Values);
        Assert.Equal(new[] { 1.0, 2 }, new DoubleArrayPreference(2, 9, "1;2;3").Values);
    }
}
