using System;

namespace Core.Tools.Time
{
    /// <summary>
    /// Converts between UTC DateTime and milliseconds since 1970-01-01 UTC.
    /// </summary>
    public static class UnixTimeFormatHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 1970-01-01 UTC.
        /// </summary>
        public static readonly DateTime Min = Epoch;

        public static readonly DateTime Max = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);

        public static DateTime GetDateTimeFromSeconds(long seconds)
        {
            return Epoch.AddSeconds(seconds);
        }

        public static DateTime GetDateTimeFromMilliseconds(this long milliseconds)
        {
            return Epoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Null when the value is not set (hasValue false).
        /// </summary>
        public static DateTime? GetDateTimeFromMilliseconds(long milliseconds, bool hasValue)
        {
            return hasValue ? GetDateTimeFromMilliseconds(milliseconds) : (DateTime?)null;
        }

        public static DateTime GetDateTimeFromMinutes(long minutes)
        {
            return Epoch.AddMinutes(minutes);
        }

        /// <summary>The first moment of the date's month, of the same kind.</summary>
        public static DateTime TruncateToMonth(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, dateTime.Kind);
        }

        public static long GetTotalSecondsFrom1970(this DateTime dateTime)
        {
            return dateTime.GetTotalMillisecondsFrom1970() / 1000;
        }

        /// <summary>
        /// A local time is converted to UTC first.
        /// </summary>
        public static long GetTotalMillisecondsFrom1970(this DateTime dateTime)
        {
            var utc = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
            // Whole ticks, so every DateTime (its MinValue and MaxValue too) maps back to a DateTime.
            return (utc.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }
    }
}
