/*
 * Turns a calendar news message into an immutable economic event, converting the UTC timestamp
 * from milliseconds and the figures to decimals.
 */
using System;
using Core.Protobuf.Blotter;
using Core.Tools.Time;
using Mobile.Domain.EconomicCalendar;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// An economic event of the calendar (ProtoCIDNews); two events with the same fields are equal.
    /// </summary>
    public class NewsTranslator : INewsTranslator
    {
        public IEconomicEventInfo ToDomain(ProtoCIDNews proto)
        {
            // The event type is cast by number, so the domain EconomicEventType must keep the
            // message's numeric values; actual, consensus and previous become nullable decimals.
            return new EconomicEventInfo(proto.Id, proto.Currency, proto.CountryCode, proto.Volatility,
                proto.UtcTimestamp.GetDateTimeFromMilliseconds(), proto.Name, (decimal?)proto.Actual, (decimal?)proto.Consensus,
                (decimal?)proto.Previous, proto.Unit, proto.HtmlDescription, proto.Description, (EconomicEventType)proto.EventType,
                proto.IsAllDay);
        }

        private sealed record EconomicEventInfo(string Id, string Currency, string CountryCode, int Volatility,
            DateTime UtcDateTime, string Name, decimal? ActualResult, decimal? ConsensusResult, decimal? PreviousResult,
            string Unit, string HtmlDescription, string Description, EconomicEventType Type, bool IsAllDay) : IEconomicEventInfo;
    }
}
