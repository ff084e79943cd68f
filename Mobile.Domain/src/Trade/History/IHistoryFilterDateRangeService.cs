using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Trade.History
{
    /// <summary>
    /// Turns a history filter period into dates in the user's time zone. Ready while the user's time is known;
    /// RecalculationRequired tells that the ranges moved (a new day, another time offset).
    /// </summary>
    public interface IHistoryFilterDateRangeService : IReadyStatusProvider
    {
        event Action RecalculationRequired;

        /// <summary>From the start of the first day to the end of the last day, in user time.</summary>
        (DateTime From, DateTime To) CalculateRangeInUserTime(IHistoryFilterSymbolSettings settings);

        bool IsWithinRange(IHistoryFilterSymbolSettings settings, DateTime utcTime);
    }
}
