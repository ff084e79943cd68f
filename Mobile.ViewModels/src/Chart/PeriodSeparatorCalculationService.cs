/*
 * Computes the times at which a chart draws period separators, which mark day, week, month or year
 * boundaries, between a start and an end time. Boundaries are worked out in user time and then
 * shifted back by subtracting the user offset, so they are compared on the same clock as the bar
 * open times. The public method wraps the worker and logs and rethrows out-of-range errors. The
 * worker walks the open times and places each separator on the first bar at or after its boundary.
 * It then fills the rest of the range with plain calendar boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Chart
{
    public static class PeriodSeparatorCalculationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PeriodSeparatorCalculationService));

        /// <summary>
        /// Only startDateTime and endDateTime are shifted by -userOffset, so they are expected in
        /// user time, while openDateTimes are used as given.
        /// </summary>
        public static IEnumerable<DateTime> GetPeriodSeparatorTimes(
            DateTime startDateTime,
            DateTime endDateTime,
            IEnumerable<DateTime> openDateTimes,
            ChartFramePeriod chartFramePeriod,
            TimeSpan userOffset)
        {
            try
            {
                return GetPeriodSeparatorTimesInternal(startDateTime, endDateTime, openDateTimes,
                    chartFramePeriod, userOffset);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                // Date arithmetic near the DateTime limits throws this, for example subtracting a
                // positive offset from a time close to MinValue. The exception is logged and
                // rethrown unchanged.
                _logger.Error(exception, "CTXM-5499.");
                throw;
            }
        }

        private static IEnumerable<DateTime> GetPeriodSeparatorTimesInternal(
            DateTime startDateTime,
            DateTime endDateTime,
            IEnumerable<DateTime> openDateTimes,
            ChartFramePeriod chartFramePeriod,
            TimeSpan userOffset)
        {
            var result = new List<DateTime>();

            // A MinValue edge or an empty openDateTimes sequence returns an empty list, because
            // without open times no separator can be placed on a bar.
            if (startDateTime == DateTime.MinValue ||
                endDateTime == DateTime.MinValue ||
                !openDateTimes.Any())
            {
                return result;
            }

            startDateTime = startDateTime.Add(-userOffset);
            endDateTime = endDateTime.Add(-userOffset);

            // The first boundary is found in user time and then moved to the unshifted clock.
            // Example: with a +3h offset and an hourly frame, a start of 10:30 user time gives
            // next midnight user time, which becomes 21:00 on the same date.
            var expectedDate = CalculateFirstExpectedDate(startDateTime.Add(userOffset), chartFramePeriod).Add(-userOffset);
            var prevDate = DateTime.MinValue;
            foreach (var time in openDateTimes)
            {
                // The loop assumes open times ascend: a repeat is caught only when it is adjacent,
                // and the first time past the end stops the scan.
                if (time == prevDate)
                {
                    continue;
                }

                prevDate = time;
                
                // Stops scanning once the bar or the pending boundary lies past the end. Any
                // boundaries still inside the range are added by the fill loop below.
                if (time > endDateTime || expectedDate > endDateTime)
                {
                    break;
                }

                //Легкая оптимизация, открытия часто идут подряд.
                if (time >= expectedDate)
                {
                    // The separator goes on the bar, not on the boundary itself, and the next
                    // boundary is stepped from that bar's time, so boundaries inside a gap are
                    // skipped. Example with daily frames and zero offset: boundary Saturday 00:00,
                    // first bar Monday 00:00, so the separator is at Monday and the next boundary
                    // is Tuesday 00:00.
                    result.Add(time);
                    expectedDate = GetNextExpectedDate(time.Add(userOffset), chartFramePeriod).Add(-userOffset);
                }
            }

            // After the bars run out, boundaries up to the end are added as pure calendar times,
            // so a range that extends past the last bar still gets separators.
            while (expectedDate <= endDateTime)
            {
                result.Add(expectedDate);
                expectedDate = GetNextExpectedDate(expectedDate.Add(userOffset), chartFramePeriod).Add(-userOffset);
            }

            return result;
        }

        /// <summary>
        /// Steps one period forward from a user-time value. Day-separated periods go to the next
        /// midnight. Weekly frames go to the next Monday, and monthly frames to the 1st of the next
        /// month. Every other case, including a null frame type, goes to Jan 1 of the next year.
        /// </summary>
        private static DateTime GetNextExpectedDate(DateTime expectedDate, ChartFramePeriod chartFramePeriod)
        {
            if (SeparateByDays(chartFramePeriod))
            {
                return expectedDate.Date.AddDays(1);
            }

            TimeFrameType? timeFrameType = chartFramePeriod.ToTimeFrameOrNull()?.GetTimeFrameType();
            switch (timeFrameType)
            {
                case TimeFrameType.Week:
                    return GetNextMonday(expectedDate);
                case TimeFrameType.Month:
                    return GetStartNextMonth(expectedDate);
                default:
                    return GetStartNextYear(expectedDate);
            }
        }

        /// <summary>
        /// StandardTimeFramePeriod and HeikinAshiTimeFramePeriod separate by days only for minute
        /// frames or exactly TimeFrame.Hour. Their other frames fall through to week, month or year
        /// spacing. Every other period kind separates by days.
        /// </summary>
        private static bool SeparateByDays(ChartFramePeriod chartFramePeriod)
        {
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod standardTimeFramePeriod:
                    return IsMinutesOrHours(standardTimeFramePeriod.Value);
                case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
                    return IsMinutesOrHours(heikinAshiTimeFramePeriod.Value);
                default:
                    return true;
            }
        }

        private static bool IsMinutesOrHours(TimeFrame timeFrame)
        {
            return timeFrame.GetTimeFrameType() == TimeFrameType.Minute || timeFrame == TimeFrame.Hour;
        }

        private static DateTime GetStartNextYear(DateTime expectedDate)
        {
            return new DateTime(expectedDate.AddYears(1).Year, 1, 1);
        }

        private static DateTime GetStartNextMonth(DateTime expectedDate)
        {
            var nextMonth = expectedDate.AddMonths(1);
            return new DateTime(nextMonth.Year, nextMonth.Month, 1);
        }

        private static DateTime GetNextMonday(DateTime expectedDate)
        {
            // GetNextDay always moves strictly forward, so a Monday input returns the following
            // Monday.
            return expectedDate.GetNextDay(DayOfWeek.Monday);
        }

        private static DateTime CalculateFirstExpectedDate(DateTime startDateTime, ChartFramePeriod chartFramePeriod)
        {
            if (SeparateByDays(chartFramePeriod))
            {
                // A time exactly at midnight is itself a boundary. Example: 00:00 stays on the
                // same day, while 00:01 moves to the next midnight.
                return startDateTime.Date == startDateTime
                    ? startDateTime.Date
                    : startDateTime.Date.AddDays(1);
            }

            TimeFrameType? timeFrameType = chartFramePeriod.ToTimeFrameOrNull()?.GetTimeFrameType();
            switch (timeFrameType)
            {
                case TimeFrameType.Week:
                    // Only a Monday at exactly midnight counts as a week boundary. Monday 09:00
                    // moves to the next Monday.
                    if (startDateTime.DayOfWeek == DayOfWeek.Monday && startDateTime == startDateTime.Date)
                    {
                        return startDateTime.Date;
                    }

                    return startDateTime.GetNextDay(DayOfWeek.Monday);
                case TimeFrameType.Month:
                    var currentMonthStartDate = new DateTime(startDateTime.Year, startDateTime.Month, 1);
                    // Only the 1st of the month at exactly midnight is kept. Any later time moves
                    // to the 1st of the next month.
                    if (startDateTime == currentMonthStartDate)
                    {
                        return startDateTime;
                    }
                    
                    var nextMonthDate = currentMonthStartDate.AddMonths(1);
                    return new DateTime(nextMonthDate.Year, nextMonthDate.Month, 1);
                default:
                    var currentYearStartDate = new DateTime(startDateTime.Year, 1, 1);
                    // Only Jan 1 at midnight is kept. Any later time moves to Jan 1 of the next
                    // year.
                    if (startDateTime == currentYearStartDate)
                    {
                        return startDateTime;
                    }

                    var nextYearDate = currentYearStartDate.AddYears(1);
                    return new DateTime(nextYearDate.Year, 1, 1);
            }
        }

        /// <summary>
        /// Returns midnight of the next given weekday strictly after the input date. Example: from
        /// Wednesday (3) to Monday (1), the target 1 is not greater than 3, so it becomes 8, and 5
        /// days are added.
        /// </summary>
        private static DateTime GetNextDay(this DateTime from, DayOfWeek dayOfWeek)
        {
            //https://stackoverflow.com/a/6346190
            var start = (int)from.DayOfWeek;
            var target = (int)dayOfWeek;
            if (target <= start)
            {
                target += 7;
            }

            return from.AddDays(target - start).Date;
        }
    }
}
