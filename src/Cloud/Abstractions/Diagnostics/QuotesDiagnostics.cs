/*
 * Holds one quote snapshot as public fields: bid, ask, current and average spread in points, time,
 * digits and ping; only the first constructor sets a value, Digits.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Diagnostics
{
    public class QuotesDiagnostics
    {
        public double Bid;
        public double Ask;
        public int SpreadPt;
        public int SpreadAvPt;
        public DateTime Time;
        public int Digits;
        public double PingMs;

        public QuotesDiagnostics(int digits)
        {
            Digits = digits;
        }

        public QuotesDiagnostics()
        {
        }

    }
}
