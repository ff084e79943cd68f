/*
 * Extension helpers that turn a chart frame period into labels, a history loading span and bar
 * start times. Every method switches on the concrete period type. Standard and Heikin-Ashi periods
 * wrap a TimeFrame, while tick, renko and range periods carry a count or value and have no time
 * frame. ToTimeFrameOrNull is the shared step that separates the two groups for the time-based
 * methods.
 */
using System;
using Mobile.Domain.TrendBars;

namespace Mobile.Domain.ChartFrames
{
    public static class ChartFramePeriodExtensions
    {
        /// <summary>
        /// Bars loaded when a time chart opens; the loading span is this many bars long.
        /// </summary>
        public const int InitialBarsCount = 500;

        /// <summary>
        /// History loaded first for charts whose bars are not spans of time.
        /// </summary>
        public static readonly TimeSpan NonTimeFrameLoadingTimeSpan = TimeSpan.FromHours(1);

        /// <summary>
        /// Both standard and Heikin-Ashi periods map to their TimeFrame; any other type, and a null
        /// period, gives null.
        /// </summary>
        public static TimeFrame? ToTimeFrameOrNull(this ChartFramePeriod chartFramePeriod)
        {
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod standardTimeFramePeriod:
                    return standardTimeFramePeriod.Value;
                case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
                    return heikinAshiTimeFramePeriod.Value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Time charts load InitialBarsCount bars' worth of time. For example, a frame of 5 minutes
        /// gives 5 × 500 = 2500 minutes, about 41.7 hours.
        /// </summary>
        public static TimeSpan ToLoadingTimeSpan(this ChartFramePeriod chartFramePeriod)
        {
            var timeFrame = chartFramePeriod.ToTimeFrameOrNull();
            if (!timeFrame.HasValue)
                return NonTimeFrameLoadingTimeSpan;

            // Monthly uses a fixed 31 days per bar instead of the frame's span: 31 × 500 = 15500
            // days, which stays well within int range.
            if (timeFrame.Value == TimeFrame.Monthly)
                return TimeSpan.FromDays(31 * InitialBarsCount);

            // The product is kept in long ticks. For example, a daily frame gives 864000000000 ×
            // 500 = 432000000000000 ticks, which is 500 days.
            return TimeSpan.FromTicks(timeFrame.Value.ToTimeSpan().Ticks * InitialBarsCount);
        }

        /// <summary>
        /// Short label: "5m", "1h", "1D", "1W", "1M"; Heikin-Ashi adds "HA ", tick charts "t", renko "R", range "Rng".
        /// </summary>
        public static string ToShortName(this ChartFramePeriod chartFramePeriod)
        {
            // Tick, renko and range labels append the count or value with no space, so a renko
            // value of 10 gives "R10"; an unknown or null period throws
            // ArgumentOutOfRangeException.
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod standardTimeFramePeriod:
                    return standardTimeFramePeriod.Value.ToShortName();
                case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
                    return "HA " + heikinAshiTimeFramePeriod.Value.ToShortName();
                case TickFramePeriod tickFramePeriod:
                    return "t" + tickFramePeriod.GetTickCount();
                case RenkoFramePeriod renkoFramePeriod:
                    return "R" + renkoFramePeriod.Value;
                case RangeFramePeriod rangeFramePeriod:
                    return "Rng" + rangeFramePeriod.Value;
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartFramePeriod));
            }
        }

        /// <summary>
        /// Counts are pluralised through Plural: a renko value of 1 gives "Renko 1 Pip" and 10
        /// gives "Renko 10 Pips". Unknown or null periods throw, as in ToShortName.
        /// </summary>
        public static string ToLongName(this ChartFramePeriod chartFramePeriod)
        {
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod standardTimeFramePeriod:
                    return standardTimeFramePeriod.Value.ToLongName();
                case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
                    return "Heikin-Ashi " + heikinAshiTimeFramePeriod.Value.ToLongName();
                case TickFramePeriod tickFramePeriod:
                    return Plural(tickFramePeriod.GetTickCount(), "Tick");
                case RenkoFramePeriod renkoFramePeriod:
                    return "Renko " + Plural(renkoFramePeriod.Value, "Pip");
                case RangeFramePeriod rangeFramePeriod:
                    return "Range " + Plural(rangeFramePeriod.Value, "Pip");
                default:
                    throw new ArgumentOutOfRangeException(nameof(chartFramePeriod));
            }
        }

        /// <summary>
        /// Unlike the display names, this never throws: an unknown type yields its class name and
        /// null yields the text "null". Time frames use the enum name, so Heikin-Ashi monthly gives
        /// "HeikinAshiMonthly".
        /// </summary>
        public static string ToNameForLogs(this ChartFramePeriod chartFramePeriod)
        {
            switch (chartFramePeriod)
            {
                case StandardTimeFramePeriod standardTimeFramePeriod:
                    return standardTimeFramePeriod.Value.ToString();
                case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
                    return "HeikinAshi" + heikinAshiTimeFramePeriod.Value;
                case TickFramePeriod tickFramePeriod:
                    return "Tick" + tickFramePeriod.GetTickCount();
                case RenkoFramePeriod renkoFramePeriod:
                    return "Renko" + renkoFramePeriod.Value;
                case RangeFramePeriod rangeFramePeriod:
                    return "Range" + rangeFramePeriod.Value;
                default:
                    return chartFramePeriod?.GetType().Name ?? "null";
            }
        }

        /// <summary>
        /// The start (UTC) of the bar that contains the time: 10:37 on a 15-minute chart gives 10:30,
        /// on a daily chart midnight, on a weekly chart the Monday, on a monthly chart the 1st. Charts
        /// whose bars are not spans of time keep the time as it is.
        /// </summary>
        public static DateTime GetStartOfPeriodInUtc(this DateTime dateTime, ChartFramePeriod chartFramePeriod)
        {
            var timeFrame = chartFramePeriod.ToTimeFrameOrNull();
            if (!timeFrame.HasValue)
                return dateTime;

            // SpecifyKind relabels the value as UTC without converting it, so a local time is
            // treated as if it were already UTC.
            var utc = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            switch (timeFrame.Value)
            {
                case TimeFrame.Monthly:
                    return new DateTime(utc.Year, utc.Month, 1, 0, 0, 0, DateTimeKind.Utc);
                case TimeFrame.Weekly:
                    // DayOfWeek counts Sunday as 0; adding 6 modulo 7 makes Monday 0 and Sunday 6,
                    // so a Sunday steps back six days to the previous Monday.
                    var daysSinceMonday = ((int)utc.DayOfWeek + 6) % 7;
                    return utc.Date.AddDays(-daysSinceMonday);
                case TimeFrame.Daily:
                // Two- and three-day frames also snap to the same day's midnight, not to a
                // multi-day boundary.
                case TimeFrame.Day2:
                case TimeFrame.Day3:
                    return utc.Date;
                default:
                    // Other frames round down to a whole multiple of their length counted from
                    // tick zero. For example, a 4-hour frame turns 10:37 into 08:00, because whole
                    // days divide evenly into 4 hours. The span must be non-zero, or the modulo
                    // throws DivideByZeroException.
                    var span = timeFrame.Value.ToTimeSpan().Ticks;
                    return new DateTime(utc.Ticks - utc.Ticks % span, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// Adds "s" for every count except exactly 1, so 0 gives "0 Ticks".
        /// </summary>
        private static string Plural(int count, string unit)
        {
            return count + " " + unit + (count == 1 ? string.Empty : "s");
        }
    }
}
