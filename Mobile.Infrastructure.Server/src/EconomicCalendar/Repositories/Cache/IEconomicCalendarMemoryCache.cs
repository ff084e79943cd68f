/*
 * Stores and retrieves arrays of economic events by interval; both Try methods report success with
 * a bool and hand back an expiration time through an out parameter.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    using Domain.EconomicCalendar;
    using Domain.EconomicCalendar.TimeFilter;
    using System;

    /// <summary>
    /// The class allows to store economic calendar events in memory.
    /// </summary>
    public interface IEconomicCalendarMemoryCache
    {
        bool TryStoreData(DateTimeInterval interval, IEconomicEventInfo[] events, out DateTime cacheExpirationDateTime);

        bool TryGetData(DateTimeInterval interval, out IEconomicEventInfo[] events, out DateTime expirationDateTime);

        /// <summary>
        /// Returns the interval to request for a desired interval, which is passed in rather than
        /// stored.
        /// </summary>
        DateTimeInterval GetOptimalIntervalForRequest(DateTimeInterval desiredInterval);
    }
}
