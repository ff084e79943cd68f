using System;

namespace Mobile.Domain.EconomicCalendar.Repositories
{
    public class GetEconomicEventByIdPromiseResult
    {
    }
}
