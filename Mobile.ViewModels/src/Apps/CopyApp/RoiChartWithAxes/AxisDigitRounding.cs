/*
 * Widens a data range to rounded axis bounds. The ten-percent pair pads each end by a tenth of the
 * range and snaps to multiples of 5 or 10. The decimal-order pair snaps to a step of 1, 2 or 5
 * times a power of ten taken from the range. NaN input returns NaN. Bounds at or beyond the long
 * range, or an OverflowException, return long.MinValue or long.MaxValue.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using System;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public static class AxisDigitRounding
    {
        /// <summary>
        /// Truncates toward zero to a multiple of interval, so it does not always round up: 23.7
        /// with 5 gives 20, and -23.7 gives -20.
        /// </summary>
        static double CeilingTo(double value, int interval)
        {
            return (long)value / interval * interval;
        }


        public static double RoundMinValueByTenPercent(double min, double max)
        {
            try
            {
                if (double.IsNaN(min) || double.IsNaN(max))
                    return double.NaN;

                if (min <= long.MinValue || max >= long.MaxValue)
                    return long.MinValue;

                // A zero range is treated as 1, so equal bounds still get a margin. For min = max
                // = 12, the bound becomes 10.
                var delta = max - min;
                if (delta == 0)
                    delta = 1;

                var deltaByTenPercent = delta / 10;
                var halfOfDeltaByTenPercent = deltaByTenPercent / 2;

                var roundedMin = min - deltaByTenPercent;
                // A small range (a tenth of it below 5) snaps to multiples of 5, a wider one to
                // multiples of 10. For min 3 and max 47: the tenth is 4.4, so the interval is 5.
                // The padded value -1.4 truncates to 0. Then 3 - 2.2 = 0.8 is not below 0, so the
                // result is 0.
                var interval = Math.Abs(deltaByTenPercent) < 5 ? 5 : 10;
                var arithmeticallyRoundedMin = CeilingTo(roundedMin, interval);

                // Steps down until at least half the ten-percent margin lies below min, which
                // makes up for the truncation toward zero.
                while (min - halfOfDeltaByTenPercent < arithmeticallyRoundedMin)
                    arithmeticallyRoundedMin -= interval;

                return arithmeticallyRoundedMin;
            }
            catch (OverflowException)
            {
                _logger.Error($"CTXM-10298 Overflow exception happened. min={min}, max={max}");
                return long.MinValue;
            }
        }

        public static double RoundMaxValueByTenPercent(double min, double max)
        {
            try
            {
                if (double.IsNaN(min) || double.IsNaN(max))
                    return double.NaN;

                if (min <= long.MinValue || max >= long.MaxValue)
                    return long.MaxValue;

                var delta = max - min;
                if (delta == 0)
                    delta = 1;

                var deltaByTenPercent = delta / 10;
                var halfOfDeltaByTenPercent = deltaByTenPercent / 2;

                // For min 3 and max 47, the padded value is 51.4, which truncates to 50. Then 47 +
                // 2.2 = 49.2 is not above 50, so the result is 50.
                var roundedMax = max + deltaByTenPercent;
                var interval = Math.Abs(deltaByTenPercent) < 5 ? 5 : 10;
                var arithmeticallyRoundedMax = CeilingTo(roundedMax, interval);

                // Steps up until at least half the margin lies above max. For min = max = 12, the
                // value 12.1 truncates to 10, and the loop lifts it to 15.
                while (max + halfOfDeltaByTenPercent > arithmeticallyRoundedMax)
                    arithmeticallyRoundedMax += interval;

                return arithmeticallyRoundedMax;
            }
            catch (OverflowException)
            {
                _logger.Error($"CTXM-10298 Overflow exception happened. min={min}, max={max}");
                return long.MaxValue;
            }
        }

        public static double RoundMaxValueByMaxDecimalOrder(double min, double max)
        {
            try
            {
                if (double.IsNaN(min) || double.IsNaN(max))
                    return double.NaN;

                if (min <= long.MinValue || max >= long.MaxValue)
                    return long.MaxValue;

                var delta = max - min;
                // A range below 1 returns the midpoint plus 0.5: 1.2 and 1.8 give 2.0.
                if (delta < 1)
                    return (min + delta / 2) + 0.5;

                var floorLog10DeltaValue = Math.Log10(delta).Floor();
                var base10DeltaValue = Math.Pow(10, floorLog10DeltaValue);

                // The ratio picks the step. At 2 or less the step is a fifth of the power of ten,
                // below 5 it is half, otherwise the full power. For 0 and 37, the power is 10 and
                // the ratio 3.7, so the step is 5.
                var divByBase10DeltaValue = delta / base10DeltaValue;
                if (divByBase10DeltaValue <= 2)
                    base10DeltaValue /= 5;
                else if (divByBase10DeltaValue < 5)
                    base10DeltaValue /= 2;

                var arithmeticallyRoundedMax = (max / base10DeltaValue).Ceiling() * base10DeltaValue;

                // If max lies within half a step of the rounded value, one more step is added for
                // headroom. For 0 and 37, 40 - 37 = 3 is not below 2.5, so the result is 40.
                if (arithmeticallyRoundedMax - max < base10DeltaValue / 2)
                    arithmeticallyRoundedMax += base10DeltaValue;

                return arithmeticallyRoundedMax;
            }
            catch (OverflowException)
            {
                _logger.Error($"CTXM-10298 Overflow exception happened. min={min}, max={max}");
                return long.MaxValue;
            }
        }
        public static double RoundMinValueByMaxDecimalOrder(double min, double max)
        {
            try
            {
                if (double.IsNaN(min) || double.IsNaN(max))
                    return double.NaN;

                if (min <= long.MinValue || max >= long.MaxValue)
                    return long.MinValue;

                var delta = max - min;
                // A range below 1 returns the midpoint minus 0.5, the mirror of the max case.
                if (delta < 1)
                    return (min + delta / 2) - 0.5;

                var floorLog10DeltaValue = Math.Log10(delta).Floor();
                var base10DeltaValue = Math.Pow(10, floorLog10DeltaValue);

                var divByDeltaValue = delta / base10DeltaValue;
                if (divByDeltaValue <= 2)
                    base10DeltaValue /= 5;
                else if (divByDeltaValue < 5)
                    base10DeltaValue /= 2;

                var arithmeticallyRoundedMin = (min / base10DeltaValue).Floor() * base10DeltaValue;

                // If min lies within half a step of the rounded value, one more step is taken
                // downward. For 0 and 37 with step 5, the rounded min is 0, so the result becomes
                // -5.
                if (min - arithmeticallyRoundedMin < base10DeltaValue / 2)
                    arithmeticallyRoundedMin -= base10DeltaValue;

                return arithmeticallyRoundedMin;
            }
            catch (OverflowException)
            {
                _logger.Error($"CTXM-10298 Overflow exception happened. min={min}, max={max}");
                return long.MinValue;
            }
        }


        /// <summary>
        /// Shared by all four overflow handlers to record the inputs before a sentinel bound is
        /// returned.
        /// </summary>
        static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AxisDigitRounding));
    }
}
