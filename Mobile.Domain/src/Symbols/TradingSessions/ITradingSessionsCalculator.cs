using System.Collections.Generic;
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;

namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// Answers, for the server's current time, whether a symbol trades and when its sessions open and close.
    /// Ready once the server time is known; the members must only be read while ready.
    /// </summary>
    public interface ITradingSessionsCalculator : IReadyStatusProvider
    {
        bool IsMarketOpenNow(ISymbol symbol);

        DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol);

        TimeSpan GetTimeTillNextSession(ISymbol symbol);

        TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol);

        bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval tradingInterval);

        bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval tradingInterval);

        /// <summary>The occurrence of the interval in the current week (weeks start on Sunday 00:00 in the symbol's time zone).</summary>
        TradingIntervalDateTimes GetSymbolTradingIntervalDateTimes(ISymbol symbol, ISymbolTradingInterval tradingInterval);
        IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int days);
    }
}
