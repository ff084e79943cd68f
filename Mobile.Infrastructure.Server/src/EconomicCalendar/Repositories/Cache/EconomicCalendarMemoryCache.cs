/*
 * Holds loaded event sets keyed by the interval they were loaded for, each with an expiry of store
 * time plus the validity span. A read succeeds only from a live entry whose interval covers the
 * whole request, and it returns just the events inside the request.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    using Domain.EconomicCalendar;
    using Domain.EconomicCalendar.TimeFilter;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps the events of each loaded interval until it expires; a read is served from a stored
    /// interval that covers the requested one.
    /// </summary>
    public class EconomicCalendarMemoryCache : IEconomicCalendarMemoryCache
    {
        private readonly TimeSpan _cacheValidityTimeSpan;
        /// <summary>
        /// Guarded by locking the list itself; entries may overlap.
        /// </summary>
        private readonly List<(DateTimeInterval Interval, IEconomicEventInfo[] Events, DateTime Expiration)> _entries = new List<(DateTimeInterval, IEconomicEventInfo[], DateTime)>();

        public EconomicCalendarMemoryCache(TimeSpan cacheValidityTimeSpan)
        {
            _cacheValidityTimeSpan = cacheValidityTimeSpan;
        }

        public bool TryStoreData(DateTimeInterval interval, IEconomicEventInfo[] events, out DateTime cacheExpirationDateTime)
        {
            // The expiry is set before the null check, so it is filled in even when storing fails.
            cacheExpirationDateTime = DateTime.UtcNow + _cacheValidityTimeSpan;
            if (interval == null || events == null)
                return false;

            lock (_entries)
            {
                // Expired entries and entries lying wholly inside the new interval are dropped;
                // storing [Mon, next Mon) removes a stored [Tue, Wed) but keeps one that sticks
                // out past either end.
                _entries.RemoveAll(e => e.Expiration <= DateTime.UtcNow || (e.Interval.From >= interval.From && e.Interval.To <= interval.To));
                _entries.Add((interval, events, cacheExpirationDateTime));
            }
            return true;
        }

        public bool TryGetData(DateTimeInterval interval, out IEconomicEventInfo[] events, out DateTime expirationDateTime)
        {
            lock (_entries)
            {
                var now = DateTime.UtcNow;
                foreach (var entry in _entries)
                {
                    // The first live entry that covers the request wins; a partial overlap counts
                    // as a miss.
                    if (entry.Expiration > now && entry.Interval.From <= interval.From && entry.Interval.To >= interval.To)
                    {
                        events = entry.Events.Where(e => e.UtcDateTime >= interval.From && e.UtcDateTime < interval.To).ToArray();
                        expirationDateTime = entry.Expiration;
                        return true;
                    }
                }
            }
            events = null;
            expirationDateTime = default;
            return false;
        }

        public DateTimeInterval GetOptimalIntervalForRequest(DateTimeInterval desiredInterval)
        {
            // Requests exactly the desired interval.
            return desiredInterval;
        }
    }
}
