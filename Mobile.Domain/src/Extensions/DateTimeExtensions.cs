using System;

namespace Mobile.Domain.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The same month, day and time in the given year; 29 February needs a leap year.
        /// </summary>
        public static DateTime MoveToYear(this DateTime dateTime, int year)
        {
            return new DateTime(year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, dateTime.Kind);
        }

        /// <summary>The bar key of the first bar opened at this time.</summary>
        public static Common.Domain.Basic.DateTimeKey ToDateTimeWithZeroOffset(this DateTime dateTime)
        {
            return new Common.Domain.Basic.DateTimeKey(dateTime, 0);
        }
    }
}
