/*
 * Helpers for Heikin-Ashi bars: nullable and three-way minimum and maximum, a summary of a
 * nullable price series, and the conversion of one real bar plus the previous Heikin-Ashi open and
 * close into Heikin-Ashi prices.
 */
using System;
using System.Linq;

namespace Mobile.Infrastructure.Server.ChartSource.ServerTimeBars
{
    public static class HeikinAshiMath
    {
        /// <summary>
        /// A null x returns y unchanged; otherwise the larger or smaller of the two is returned.
        /// </summary>
        public static double MaxNullable(double? x, double y) => x == null ? y : Math.Max(x.Value, y);
        public static double MinNullable(double? x, double y) => x == null ? y : Math.Min(x.Value, y);

        public static double Min(double x, double y, double z)
        {
            return Math.Min(Math.Min(x, y), z);
        }

        public static double Max(double x, double y, double z)
        {
            return Math.Max(Math.Max(x, y), z);
        }

        /// <summary>
        /// Nulls are skipped, so an empty or all-null array gives three nulls; for example, {1,
        /// null, 3, null} gives (1, 3, 3).
        /// </summary>
        public static (double? Min, double? Max, double? Last) GetMinMaxLast(double?[] items)
        {
            double[] res = items.Where(b => b != null).Select(b => b.Value).ToArray();
            return (res.Any() ? res.Min() : (double?)null,
                    res.Any() ? res.Max() : (double?)null,
                    items.LastOrDefault(i => i != null));
        }

        public static (double Open, double High, double Low, double Close) CalculateHeikinAshi(double previousHeikinAshiBarOpen, double previousHeikinAshiBarClose,
                                                                                       double realOpen, double realHigh, double realLow, double realClose)
        {
            //“Close” = (real HLOC)/4 (always)
            //“Open” = (previous bar HA open + previous ha bar close)/2
            //“Low” = Min (real low, “open”, “close”)
            //“High” = Max (real high, “open”, “close”)

            double open = (previousHeikinAshiBarOpen + previousHeikinAshiBarClose) / 2d;
            // Example: previous open 1.0 and close 1.2 give open 1.1; real 1.0, 1.3, 0.9, 1.2 give
            // close 1.1, high 1.3 and low 0.9.
            double close = (realOpen + realHigh + realLow + realClose) / 4d;
            double high = HeikinAshiMath.Max(realHigh, open, close);
            double low = HeikinAshiMath.Min(realLow, open, close);

            return (open, high, low, close);
        }
    }
}
