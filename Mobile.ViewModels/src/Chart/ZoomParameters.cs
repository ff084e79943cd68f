/*
 * Horizontal sizing of chart bars: body width, the gap between bars, wick width, and the derived
 * slot width of body plus gap. Equality and the hash use the three inputs only.
 * TotalBarWidthPixels follows from them, so equal instances always have equal slot widths.
 * Example: a 6 px body and a 2 px gap give 8 px per bar.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public class ZoomParameters : IZoomParameters
    {
        public ZoomParameters(double barWidthPixels, double distanceBetweenBarsPixels, double wickWidthPixels)
        {
            BarWidthPixels = barWidthPixels;
            DistanceBetweenBarsPixels = distanceBetweenBarsPixels;
            WickWidthPixels = wickWidthPixels;
            TotalBarWidthPixels = BarWidthPixels + DistanceBetweenBarsPixels;
        }

        public double BarWidthPixels { get; }
        public double DistanceBetweenBarsPixels { get; }
        public double WickWidthPixels { get; }
        public double TotalBarWidthPixels { get; }

        protected bool Equals(ZoomParameters other)
        {
            // double.Equals treats NaN as equal to NaN, unlike ==, which keeps Equals consistent
            // with the hash.
            return BarWidthPixels.Equals(other.BarWidthPixels) &&
                   DistanceBetweenBarsPixels.Equals(other.DistanceBetweenBarsPixels) &&
                   WickWidthPixels.Equals(other.WickWidthPixels);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime type must match, so a subclass instance never equals a base
            // instance with the same values.
            if (obj.GetType() != GetType()) return false;
            return Equals((ZoomParameters) obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(BarWidthPixels, DistanceBetweenBarsPixels, WickWidthPixels);
        }
    }
}
