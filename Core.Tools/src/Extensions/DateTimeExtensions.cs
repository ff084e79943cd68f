/*
 * Helpers for DateTime values and offset TimeSpans: relabeling a time as UTC, comparing calendar
 * days against a supplied now, and writing an offset as text.
 */
using System;

namespace Core.Tools.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime ToUtcKind(this DateTime dateTime)
        {
            // Only the Kind changes; the clock value is kept as it is and is not converted.
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }

        public static bool IsToday(this DateTime dateTime, DateTime now)
        {
            // Compares dates only, ignoring the time and the Kind, so both values must be in the
            // same zone.
            return dateTime.Date == now.Date;
        }

        public static bool IsYesterday(this DateTime dateTime, DateTime now)
        {
            // Subtracting from now's date, rather than from dateTime, keeps month and year
            // boundaries correct, e.g. a now of March 1 makes the last day of February yesterday.
            return dateTime.Date == now.Date.AddDays(-1);
        }

        public static bool IsTomorrow(this DateTime dateTime, DateTime now)
        {
            return dateTime.Date == now.Date.AddDays(1);
        }

        /// <summary>
        /// Sign and hours, with minutes only when there are any: "+3", "-5", "+5:30", "+0".
        /// </summary>
        public static string GetFormattedOffset(this TimeSpan offset)
        {
            var sign = offset < TimeSpan.Zero ? "-" : "+";
            var duration = offset.Duration();
            // Whole hours come from truncation and seconds are dropped. Example: -3:30 gives sign
            // "-", a duration of 3:30, and the text "-3:30".
            var hours = (int)duration.TotalHours;
            return duration.Minutes == 0
                ? sign + hours
                : sign + hours + ":" + duration.Minutes.ToString("00");
        }

        /// <summary>
        /// The offset as a zone name, e.g. "UTC+3".
        /// </summary>
        public static string GetShortOffsetName(this TimeSpan offset)
        {
            return "UTC" + offset.GetFormattedOffset();
        }
    }
}
