/*
 * Pairs a UTC moment with a time zone and works out that zone's wall-clock time each time it is
 * read.
 */
using System;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// A moment in UTC together with the time zone it is shown in.
    /// </summary>
    public struct DateTimeWithTimeZone
    {
        public DateTimeWithTimeZone(DateTime dateTimeInUtc, TimeZoneInfo timeZone)
        {
            DateTimeInUtc = dateTimeInUtc;
            TimeZone = timeZone;
        }

        public DateTime DateTimeInUtc { get; }

        public TimeZoneInfo TimeZone { get; }

        /// <summary>
        /// Re-marks the stored value as UTC before converting, so a value stored with Kind
        /// Unspecified is still read as UTC; a null TimeZone makes ConvertTimeFromUtc throw
        /// ArgumentNullException.
        /// </summary>
        public DateTime DateTimeInTimeZone => TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(DateTimeInUtc, DateTimeKind.Utc), TimeZone);

        /// <summary>
        /// Unlike the constructor, stores the value with Kind set to Utc, so DateTimeInUtc reports
        /// Utc.
        /// </summary>
        public static DateTimeWithTimeZone CreateFromUtc(DateTime dateTimeInUtc, TimeZoneInfo timeZone)
        {
            return new DateTimeWithTimeZone(DateTime.SpecifyKind(dateTimeInUtc, DateTimeKind.Utc), timeZone);
        }
    }
}
