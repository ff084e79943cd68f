/*
 * Turns a sequence of economic events into an array of timeline items that can include group
 * entries.
 */
using Mobile.Domain.Application.Ready;
using System.Collections.Generic;

namespace Mobile.Domain.EconomicCalendar
{
    public interface ITimeLineNewsProvider : IReadyStatusProviderExtended
    {
        IEconomicCalendarItemInfo[] GetNewsWithGroups(IEnumerable<IEconomicEventInfo> news);
    }
}
