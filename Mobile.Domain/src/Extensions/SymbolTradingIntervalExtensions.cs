/*
 * Converts a trading interval's start and end second counts into TimeSpans; for example, 34200 and
 * 57600 become 09:30:00 and 16:00:00.
 */
namespace Mobile.Domain.Extensions
{
    using System;

    using Symbols.TradingSessions;

    public static class SymbolTradingIntervalExtensions
    {
        public static TimeSpanInterval ToTimeSpanInterval(this ISymbolTradingInterval tradingInterval)
        {
            return new TimeSpanInterval(
                TimeSpan.FromSeconds(tradingInterval.StartSecond),
                TimeSpan.FromSeconds(tradingInterval.EndSecond));
        }
    }
}
