/*
 * Extension methods that turn a number into a TimeSpan of the named unit, with singular forms such
 * as 1.Day() alongside the plural ones.
 */
using System;

namespace Core.Tools.Extensions
{
    /// <summary>
    /// 3.Seconds() is TimeSpan.FromSeconds(3), and so on.
    /// </summary>
    public static class NumberToTimeSpanExtensions
    {
        public static TimeSpan Milliseconds(this int value) => TimeSpan.FromMilliseconds(value);
        public static TimeSpan Milliseconds(this long value) => TimeSpan.FromMilliseconds(value);
        public static TimeSpan Milliseconds(this double value) => TimeSpan.FromMilliseconds(value);

        /// <summary>
        /// The singular forms behave exactly like the plural ones; only their names differ, so
        /// 1.Second() reads naturally.
        /// </summary>
        public static TimeSpan Second(this int value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Seconds(this int value) => TimeSpan.FromSeconds(value);
        public static TimeSpan Seconds(this long value) => TimeSpan.FromSeconds(value);
        /// <summary>
        /// TimeSpan.FromSeconds throws OverflowException when the result falls outside TimeSpan's
        /// range, and ArgumentException for NaN; the same applies to the other double overloads.
        /// </summary>
        public static TimeSpan Seconds(this double value) => TimeSpan.FromSeconds(value);

        public static TimeSpan Minute(this int value) => TimeSpan.FromMinutes(value);
        public static TimeSpan Minutes(this int value) => TimeSpan.FromMinutes(value);
        public static TimeSpan Minutes(this double value) => TimeSpan.FromMinutes(value);

        public static TimeSpan Hours(this int value) => TimeSpan.FromHours(value);
        public static TimeSpan Hours(this double value) => TimeSpan.FromHours(value);

        public static TimeSpan Day(this int value) => TimeSpan.FromDays(value);
        public static TimeSpan Days(this int value) => TimeSpan.FromDays(value);
        public static TimeSpan Days(this double value) => TimeSpan.FromDays(value);
    }
}
