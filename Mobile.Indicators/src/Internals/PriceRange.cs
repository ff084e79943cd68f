/*
 * Static helpers that find the highest or lowest value of the periods bars ending at index; both
 * return NaN until the first full window.
 */
using System;

namespace Mobile.Indicators.Internals
{
    internal static class PriceRange
    {
        /// <summary>The highest value of the periods bars ending at index, NaN before the first full window.</summary>
        public static double Highest(DataSeries series, int index, int periods)
        {
            if (index < periods - 1)
            {
                return double.NaN;
            }
            // Starting from MinValue lets any real value replace it; Math.Max returns NaN when
            // either argument is NaN, so one NaN in the window makes the result NaN.
            var result = double.MinValue;
            for (var i = index - periods + 1; i <= index; i++)
            {
                result = Math.Max(result, series[i]);
            }
            return result;
        }

        public static double Lowest(DataSeries series, int index, int periods)
        {
            if (index < periods - 1)
            {
                return double.NaN;
            }
            // Starts from MaxValue for the same reason, and NaN spreads through Math.Min in the
            // same way.
            var result = double.MaxValue;
            for (var i = index - periods + 1; i <= index; i++)
            {
                result = Math.Min(result, series[i]);
            }
            return result;
        }
    }
}
