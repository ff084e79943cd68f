/*
 * Creates per-asset caching repositories that each get a fresh memory cache but share one events
 * loader. Readiness mirrors the loader's.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Infrastructure.Server.EconomicCalendar.Loader;

namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    /// <summary>
    /// Ready while the events loader is ready.
    /// </summary>
    public class AssetEconomicCalendarCachingRepositoryFactory : ReadyStatusProviderBase, IAssetEconomicCalendarCachingRepositoryFactory
    {
        private readonly IEconomicCalendarEventsLoader _loader;
        private readonly IEconomicCalendarMemoryCacheFactory _memoryCacheFactory;

        public AssetEconomicCalendarCachingRepositoryFactory(IEconomicCalendarEventsLoader loader, IEconomicCalendarMemoryCacheFactory memoryCacheFactory)
        {
            _loader = loader;
            _memoryCacheFactory = memoryCacheFactory;
            // Subscribed before the first copy so that no readiness change is lost.
            _loader.IsReadyChanged += () => IsReady = _loader.IsReady;
            IsReady = _loader.IsReady;
        }

        public IAssetEconomicCalendarCachingRepository Create(string assetName, TimeSpan cacheValidityTimeSpan)
        {
            // Builds a new repository and cache on every call; callers that want reuse must keep
            // the returned instance.
            return new AssetEconomicCalendarCachingRepository(assetName, _memoryCacheFactory.Create(cacheValidityTimeSpan), _loader);
        }
    }
}
