using Mobile.Domain.Promises;

namespace Mobile.Domain.EconomicCalendar.Repositories
{
    /// <summary>EventInfo is null when no event has the id.</summary>
    public class GetEconomicEventByIdPromiseResult : PromiseResult
    {
        public GetEconomicEventByIdPromiseResult(bool succeed, IEconomicEventInfo eventInfo) : base(succeed)
        {
            EventInfo = eventInfo;
        }

        public IEconomicEventInfo EventInfo { get; }
    }
}
