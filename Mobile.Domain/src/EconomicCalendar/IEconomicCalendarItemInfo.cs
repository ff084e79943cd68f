using System;

namespace Mobile.Domain.EconomicCalendar
{
    public interface IEconomicCalendarItemInfo
    {
    }
}
