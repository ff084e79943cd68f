using System;

namespace Mobile.Domain.Time
{
    public static class DateTimeInMinutesExtensions
    {
        /// <summary>
        /// A UTC time given in minutes since the Unix epoch, shifted by the offset.
        /// </summary>
        public static DateTime Add(this long utcDateTimeInMinutes, TimeSpan offset)
        {
            return DateTime.UnixEpoch.AddMinutes(utcDateTimeInMinutes).Add(offset);
        }
    }
}
