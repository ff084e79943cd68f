using System;
using Core.Protobuf.Blotter;
using Mobile.Domain.EconomicCalendar;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// ProtoCIDNews carries no fields, so the event holds no data.
    /// </summary>
    public class NewsTranslator : INewsTranslator
    {
        public IEconomicEventInfo ToDomain(ProtoCIDNews proto)
        {
            return new EconomicEventInfo();
        }

        private sealed class EconomicEventInfo : IEconomicEventInfo
        {
            public string Id => null;
            public string Currency => null;
            public string CountryCode => null;
            public int Volatility => 0;
            public DateTime UtcDateTime => default;
            public string Name => null;
            public decimal? ActualResult => null;
            public decimal? ConsensusResult => null;
            public decimal? PreviousResult => null;
            public string Unit => null;
            public string HtmlDescription => null;
            public string Description => null;
            public EconomicEventType Type => default;
            public bool IsAllDay => false;
        }
    }
}
