/*
 * Describes a holiday by name and span, with a check for a given time.
 */
using System;

namespace Mobile.Domain.Symbols.TradingSessions
{
    public interface ISymbolHoliday
    {
        string Name { get; }

        DateTime StartTime { get; }

        DateTime EndTime { get; }

        bool TakesPlaceAt(DateTime time);
    }
}
