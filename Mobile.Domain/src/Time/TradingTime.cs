using System;

namespace Mobile.Domain.Time
{
    /// <summary>
    /// A moment of the trading week given in seconds from Sunday 00:00 (as the symbols' weekly
    /// trading intervals are): its day of the week and its time of day.
    /// </summary>
    public readonly struct TradingTime
    {
        private const long SecondsInDay = 24 * 60 * 60;

        public TradingTime(long secondsFromWeekStart)
        {
            DayOfWeek = (DayOfWeek)(secondsFromWeekStart / SecondsInDay % 7);
            Time = TimeSpan.FromSeconds(secondsFromWeekStart % SecondsInDay);
        }

        public DayOfWeek DayOfWeek { get; }

        public TimeSpan Time { get; }
    }
}
