/*
 * Creates a new EconomicCalendarMemoryCache with the given validity span on every call, so each
 * caller owns a separate cache with its own entries.
 */
using System;
using Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache;

namespace Mobile.Infrastructure.Server.EconomicCalendar
{
    public class EconomicCalendarMemoryCacheFactory : IEconomicCalendarMemoryCacheFactory
    {
        public IEconomicCalendarMemoryCache Create(TimeSpan cacheValidityTimeSpan)
        {
            return new EconomicCalendarMemoryCache(cacheValidityTimeSpan);
        }
    }
}
