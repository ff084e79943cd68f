using System.Collections.Generic;
using Mobile.Domain.Promises;

namespace Mobile.Domain.EconomicCalendar.Repositories
{
    /// <summary>The economic events found; null when loading failed.</summary>
    public class LoadingEconomicCalendarResult : PromiseResult
    {
        public LoadingEconomicCalendarResult(bool succeed, IEconomicEventInfo[] events) : base(succeed)
        {
            Events = events;
        }

        public IEconomicEventInfo[] Events { get; }
    }
}
