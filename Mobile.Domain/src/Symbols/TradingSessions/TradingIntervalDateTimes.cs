using Mobile.Domain.Time;

namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// One occurrence of a weekly trading interval: the dates it starts and ends, in the symbol's time zone.
    /// </summary>
    public readonly struct TradingIntervalDateTimes
    {
        public TradingIntervalDateTimes(DateTimeWithTimeZone startTime, DateTimeWithTimeZone endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public DateTimeWithTimeZone StartTime { get; }

        public DateTimeWithTimeZone EndTime { get; }
    }
}
