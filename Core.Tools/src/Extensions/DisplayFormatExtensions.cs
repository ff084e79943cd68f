using System;
using System.Globalization;

namespace Core.Tools.Extensions
{
    /// <summary>Short display forms of amounts and durations.</summary>
    public static class DisplayFormatExtensions
    {
        /// <summary>The amount with the given decimals and group separators: 12345.6 with 2 gives "12,345.60".</summary>
        public static string FormatMoneyWithPrecisionAndGroupSeparator(this decimal value, int digits)
        {
            return value.ToString("N" + Math.Max(digits, 0), CultureInfo.CurrentCulture);
        }

        /// <summary>The amount shortened with k, M or B: 1234567 with 2 gives "1.23M".</summary>
        public static string ToAmountWithPowerPrefixString(this decimal value, int digits)
        {
            var abs = Math.Abs(value);
            var (divider, suffix) = abs >= 1_000_000_000m ? (1_000_000_000m, "B")
                : abs >= 1_000_000m ? (1_000_000m, "M")
                : abs >= 1_000m ? (1_000m, "k")
                : (1m, string.Empty);
            return Math.Round(value / divider, Math.Max(digits, 0)).ToString(CultureInfo.CurrentCulture) + suffix;
        }

        /// <summary>The two largest units of a duration: "2d 5h", "3h 20m", "4m 10s" or "15s".</summary>
        public static string ToTradeDurationString(this TimeSpan duration)
        {
            if (duration.TotalDays >= 1)
                return $"{(int)duration.TotalDays}d {duration.Hours}h";
            if (duration.TotalHours >= 1)
                return $"{duration.Hours}h {duration.Minutes}m";
            if (duration.TotalMinutes >= 1)
                return $"{duration.Minutes}m {duration.Seconds}s";
            return $"{duration.Seconds}s";
        }
    }
}
