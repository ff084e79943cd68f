/*
 * Serves one asset's events for an interval. It reads from its own memory cache when allowed;
 * otherwise it loads through the events loader, stores the whole loaded set and trims it back to
 * the interval that was asked for.
 */
namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    using Core.Tools.Cancellation;
    using Domain.EconomicCalendar;
    using Domain.EconomicCalendar.Repositories;
    using Domain.EconomicCalendar.TimeFilter;
    using Loader;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Loads one asset's events and keeps them in a memory cache.
    /// </summary>
    public class AssetEconomicCalendarCachingRepository : IAssetEconomicCalendarCachingRepository
    {
        private readonly string _assetName;
        private readonly IEconomicCalendarMemoryCache _cache;
        private readonly IEconomicCalendarEventsLoader _loader;

        public AssetEconomicCalendarCachingRepository(string assetName, IEconomicCalendarMemoryCache cache, IEconomicCalendarEventsLoader loader)
        {
            _assetName = assetName;
            _cache = cache;
            _loader = loader;
        }

        public async Task<LoadingEconomicCalendarResult> GetAsync(DateTimeInterval interval, bool tryFindInCache, IPublicCancellationToken cancellationToken)
        {
            // Skipping the cache still refreshes it with the new load.
            if (tryFindInCache && _cache.TryGetData(interval, out var cached, out _))
                return new LoadingEconomicCalendarResult(true, cached);

            // The cache picks the interval that is actually loaded and stored; the result is
            // trimmed to the asked interval afterwards.
            var requestInterval = _cache.GetOptimalIntervalForRequest(interval);
            var result = await _loader.LoadAsync(requestInterval, new[] { _assetName }, cancellationToken);
            // On failure the cache is left untouched and Events is null.
            if (!result.Succeed)
                return new LoadingEconomicCalendarResult(false, null);

            var events = result.Events.ToArray();
            _cache.TryStoreData(requestInterval, events, out _);
            // Half-open trim: an event exactly at From is kept, and one exactly at To is dropped.
            return new LoadingEconomicCalendarResult(true, events.Where(e => e.UtcDateTime >= interval.From && e.UtcDateTime < interval.To).ToArray());
        }
    }
}
