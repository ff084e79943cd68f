using System;

namespace Mobile.Domain.EconomicCalendar
{
    public class EconomicEventGroupInfo : IEconomicEventGroupInfo
    {
        public EconomicEventGroupInfo(DateTime dateUserTime)
        {
            DateUserTime = dateUserTime;
        }

        public DateTime DateUserTime { get; }
    }
}
