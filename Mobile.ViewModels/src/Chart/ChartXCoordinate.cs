/*
 * A value type that places a horizontal chart position as a bar index plus a pixel offset.
 * Equality and hashing combine both members. OffsetPixels is compared with double.Equals, which
 * treats NaN as equal to NaN.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public readonly struct ChartXCoordinate
    {
        public int Index { get; }

        public double OffsetPixels { get; }

        public ChartXCoordinate(int index, double offsetPixels)
        {
            Index = index;
            OffsetPixels = offsetPixels;
        }

        public bool Equals(ChartXCoordinate other)
        {
            return Index == other.Index && OffsetPixels.Equals(other.OffsetPixels);
        }

        public override bool Equals(object obj)
        {
            return obj is ChartXCoordinate other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Index, OffsetPixels);
        }
    }
}
