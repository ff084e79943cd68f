namespace Mobile.Infrastructure.Server.EconomicCalendar.Loader
{
    using Domain.EconomicCalendar;
    using System.Collections.Generic;

    /// <summary>
    /// The events of one load; a failed load has none.
    /// </summary>
    public sealed class LoadingEconomicCalendarEventsResult
    {
        public LoadingEconomicCalendarEventsResult(bool succeed, IReadOnlyCollection<IEconomicEventInfo> events)
        {
            Succeed = succeed;
            Events = events;
        }

        public bool Succeed { get; }

        public IReadOnlyCollection<IEconomicEventInfo> Events { get; }
    }
}
