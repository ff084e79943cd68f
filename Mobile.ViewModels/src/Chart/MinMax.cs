/*
 * A pair of double bounds with a Delta of Max minus Min. No ordering is enforced, so Delta is
 * negative when Min exceeds Max. Equality uses double.Equals, under which NaN equals NaN.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public readonly struct MinMax : IEquatable<MinMax>
    {
        public double Min { get; }
        public double Max { get; }
        public double Delta => Max - Min;

        public MinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public bool Equals(MinMax other)
        {
            return Min.Equals(other.Min) && Max.Equals(other.Max);
        }

        public override bool Equals(object obj)
        {
            return obj is MinMax minMax && Equals(minMax);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Min, Max);
        }
    }
}
