/*
 * Turns a semicolon-separated preference string into a fixed-length array of doubles. Parsed
 * values fill the slots in order, the last parsed value repeats into any remaining slots, and
 * extra values are dropped. If nothing parses, every slot holds the default. Example: count 4 with
 * "1;2,5" gives 1, 2.5, 2.5, 2.5.
 */
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace Braritro.Private7.Cloud.Abstractions.Detail
{
    public class DoubleArrayPreference
    {
        public double[] Values { get; }

        public DoubleArrayPreference(int count, double default_value, string preference_value)
        {
            Values = new double[count];
            CopyDoubleArray(Values, ParseDoubleArray(preference_value, default_value));
        }

        private static void CopyDoubleArray(double[] dest, double[] src)
        {
            if (src.Length == 0)
                return;
            for (var i = 0; i < dest.Length; i++)
            {
                var j = i;
                if (j >= src.Length) j = src.Length - 1;
                dest[i] = src[j];
            }
        }

        private static double[] ParseDoubleArray(string s, double default_value)
        {
            var list = new List<double>();
            foreach (var str in s.Split(';'))
            {
                // Empty or unparsable pieces, such as the one after a trailing semicolon, are
                // skipped rather than failing the whole string.
                if (double.TryParse(str.Replace(',', '.'), NumberStyles.Float,
                        CultureInfo.InvariantCulture, out var d))
                    list.Add(d);
            }

            if (list.Count == 0) list.Add(default_value);
            return list.ToArray();
        }
    }
}
