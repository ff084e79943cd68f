using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.TimeFilter;

namespace Mobile.Infrastructure.Server.EconomicCalendar.Loader
{
    /// <summary>
    /// No economic-calendar request is in the protocol (ProtoCIDNews carries no fields), so the
    /// loader never becomes ready and a load fails.
    /// </summary>
    public class EconomicCalendarEventsLoader : ReadyStatusProviderBase, IEconomicCalendarEventsLoader
    {
        public Task<LoadingEconomicCalendarEventsResult> LoadAsync(DateTimeInterval interval, IEnumerable<string> assetNames, IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(new LoadingEconomicCalendarEventsResult(false, new IEconomicEventInfo[0]));
        }
    }
}
