/*
 * Caches the point size 10^-digits and its inverse, recomputing them only when digits changes.
 */
using System;

namespace Braritro.Private7.Cloud.Abstractions.Models
{
    public class InternalPointCalculator
    {
        public void Recalculate(int digits)
        {
            if (digits != prev_digits)
            {
                prev_digits = digits;
                point = Math.Pow(10, -digits);
                pointInv = 1.0 / point;
            }
        }

        public double Point => point;

        public double PointInv => pointInv;

        int prev_digits = -1;
        /// <summary>
        /// Before any Recalculate call both are 1.0; digits 5 gives 0.00001 and 100000.
        /// </summary>
        double point = 1.0;
        double pointInv = 1.0;
    }
}
