/*
 * A calendar group item that carries its date in user time.
 */
using System;

namespace Mobile.Domain.EconomicCalendar
{
    public interface IEconomicEventGroupInfo : IEconomicCalendarItemInfo
    {
        DateTime DateUserTime { get; }
    }
}
