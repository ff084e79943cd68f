using System;
using System.Globalization;

namespace Core.Tools.Extensions
{
    public static class NumberExtensions
    {
        public static decimal ToAbsDecimal(this decimal value) => Math.Abs(value);

        public static decimal ToAbsDecimal(this double value) => Math.Abs((decimal)value);

        public static decimal? ToAbsDecimal(this decimal? value) => value.HasValue ? Math.Abs(value.Value) : (decimal?)null;

        public static decimal? ToAbsDecimal(this double? value) => value.HasValue ? Math.Abs((decimal)value.Value) : (decimal?)null;

        public static double? ToNullableDouble(this decimal? value) => value.HasValue ? (double)value.Value : (double?)null;

        public static decimal? ToNullableDecimal(this double? value) => value.HasValue ? (decimal)value.Value : (decimal?)null;

        /// <summary>The smallest multiple of ten not below the value (14 gives 20, 10 stays 10).</summary>
        public static decimal RoundUpToNextTen(this decimal value) => Math.Ceiling(value / 10m) * 10m;

        /// <summary>The largest multiple of ten not above the value (25 gives 20, -15 gives -20).</summary>
        public static decimal RoundDownToNextTen(this decimal value) => Math.Floor(value / 10m) * 10m;
    
        public static int TruncateToInt(this double value) => (int)Math.Truncate(value);

        public static double Floor(this double value) => Math.Floor(value);

        public static double Ceiling(this double value) => Math.Ceiling(value);

        /// <summary>A value already in percent, e.g. 0.5 gives "0.5%".</summary>
        public static string PercentToString(this decimal value) => value.ToString("0.##", CultureInfo.CurrentCulture) + "%";

        /// <summary>
        /// Drops fractional digits beyond length (no rounding: 1.239 with 2 gives 1.23); a null
        /// length leaves the value as it is.
        /// </summary>
        public static decimal CutFractionalPartIfLengthHasValue(this decimal value, int? length)
        {
            if (!length.HasValue)
            {
                return value;
            }

            var factor = (decimal)Math.Pow(10, length.Value);
            return Math.Truncate(value * factor) / factor;
        }
}
}
