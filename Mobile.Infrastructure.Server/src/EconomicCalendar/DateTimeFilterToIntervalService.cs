/*
 * Maps each DateTimeFilter value to a UTC date interval computed from the current UTC day at call
 * time, so the same filter gives different intervals on different days. Each interval ends where
 * the next one starts, and the repositories treat that end as exclusive.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.TimeFilter;

namespace Mobile.Infrastructure.Server.EconomicCalendar
{
    /// <summary>
    /// Turns a date filter into a UTC interval; days start at midnight and weeks on Monday.
    /// </summary>
    public class DateTimeFilterToIntervalService : ReadyStatusProviderBase, IDateTimeFilterToIntervalService
    {
        public DateTimeFilterToIntervalService()
        {
            IsReady = true;
        }

        public DateTimeInterval GetInterval(DateTimeFilter dateTimeFilter)
        {
            var today = DateTime.UtcNow.Date;
            // Steps back to Monday: DayOfWeek counts Sunday as 0, so (day + 6) % 7 is the number
            // of days since Monday; Wednesday gives (3 + 6) % 7 = 2 and Sunday gives 6.
            var weekStart = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            switch (dateTimeFilter)
            {
                case DateTimeFilter.LastWeek:
                    return new DateTimeInterval(weekStart.AddDays(-7), weekStart);
                case DateTimeFilter.Yesterday:
                    return new DateTimeInterval(today.AddDays(-1), today);
                case DateTimeFilter.Today:
                    return new DateTimeInterval(today, today.AddDays(1));
                case DateTimeFilter.Tomorrow:
                    return new DateTimeInterval(today.AddDays(1), today.AddDays(2));
                case DateTimeFilter.TodayAndTomorrow:
                    return new DateTimeInterval(today, today.AddDays(2));
                case DateTimeFilter.ThisWeek:
                    return new DateTimeInterval(weekStart, weekStart.AddDays(7));
                case DateTimeFilter.NextWeek:
                    return new DateTimeInterval(weekStart.AddDays(7), weekStart.AddDays(14));
                case DateTimeFilter.FutureWeeks:
                    // Open-ended: runs from the Monday two weeks ahead up to DateTime.MaxValue.
                    return new DateTimeInterval(weekStart.AddDays(14), DateTime.MaxValue);
                default:
                    // Any other filter value gets the unbounded interval.
                    return new DateTimeInterval(DateTime.MinValue, DateTime.MaxValue);
            }
        }
    }
}
