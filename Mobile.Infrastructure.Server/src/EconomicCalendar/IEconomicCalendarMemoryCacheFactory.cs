/*
 * Creates an in-memory economic calendar cache whose validity is set by the given time span.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar
{
    using Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache;
    using System;

    public interface IEconomicCalendarMemoryCacheFactory
    {
        IEconomicCalendarMemoryCache Create(TimeSpan cacheValidityTimeSpan);
    }
}
