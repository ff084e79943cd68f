/*
 * One economic event, with its id, currency, country, volatility, UTC time, name, results, unit,
 * descriptions, type and an all-day flag. The actual, consensus and previous results are nullable,
 * so any of them may be missing.
 */
using System;

namespace Mobile.Domain.EconomicCalendar
{
    public interface IEconomicEventInfo : IEconomicCalendarItemInfo
    {
        string Id { get; }
        string Currency { get; }
        string CountryCode { get; }
        int Volatility { get; }
        DateTime UtcDateTime { get; }
        string Name { get; }
        decimal? ActualResult { get; }
        decimal? ConsensusResult { get; }
        decimal? PreviousResult { get; }
        string Unit { get; }
        string HtmlDescription { get; }
        string Description { get; }
        EconomicEventType Type { get; }
        bool IsAllDay { get; }
    }
}
