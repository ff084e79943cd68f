/*
 * Answers calendar queries for a currency pair by asking a per-asset caching repository for each
 * of the two assets and merging the results. Filters are turned into intervals by the filter
 * service, and lookups by id load the event's whole day. Per-asset repositories are created on
 * first use and kept for the repository's lifetime. Readiness mirrors the factory's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.Repositories;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache;

namespace Mobile.Infrastructure.Server.EconomicCalendar.Repositories
{
    /// <summary>
    /// Merges the events of a pair's two assets, each kept by its own caching repository; ready
    /// while the caching repository factory is ready.
    /// </summary>
    public class EconomicCalendarRepository : ReadyStatusProviderBase, IEconomicCalendarRepository
    {
        /// <summary>
        /// Every per-asset cache created here keeps its entries for five minutes.
        /// </summary>
        private static readonly TimeSpan CacheValidityTimeSpan = TimeSpan.FromMinutes(5);

        private readonly IAssetEconomicCalendarCachingRepositoryFactory _cachingRepositoryFactory;
        private readonly IDateTimeFilterToIntervalService _dateTimeFilterToIntervalService;
        /// <summary>
        /// Holds one caching repository per asset name, guarded by a lock on the dictionary.
        /// </summary>
        private readonly Dictionary<string, IAssetEconomicCalendarCachingRepository> _assetRepositories = new Dictionary<string, IAssetEconomicCalendarCachingRepository>();

        public EconomicCalendarRepository(IAssetEconomicCalendarCachingRepositoryFactory cachingRepositoryFactory, IDateTimeFilterToIntervalService dateTimeFilterToIntervalService)
        {
            _cachingRepositoryFactory = cachingRepositoryFactory;
            _dateTimeFilterToIntervalService = dateTimeFilterToIntervalService;
            _cachingRepositoryFactory.IsReadyChanged += () => IsReady = _cachingRepositoryFactory.IsReady;
            IsReady = _cachingRepositoryFactory.IsReady;
        }

        public async Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeInterval interval, bool useCache, IPublicCancellationToken cancellationToken)
        {
            var events = new List<IEconomicEventInfo>();
            // Null or empty names are skipped and a repeated name is queried once, so EUR/EUR
            // loads one asset; when both names are empty the result is an empty success.
            foreach (var assetName in new[] { baseAssetName, quoteAssetName }.Where(a => !string.IsNullOrEmpty(a)).Distinct())
            {
                // Assets load one after the other; the first failure discards what was gathered
                // and fails the whole call.
                var result = await GetAssetRepository(assetName).GetAsync(interval, useCache, cancellationToken);
                if (!result.Succeed)
                    return new LoadingEconomicCalendarResult(false, null);
                events.AddRange(result.Events);
            }
            // Events that share an Id are kept once, with the base asset's copy winning, and are
            // then sorted by time.
            return new LoadingEconomicCalendarResult(true, events.GroupBy(e => e.Id).Select(g => g.First()).OrderBy(e => e.UtcDateTime).ToArray());
        }

        public Task<LoadingEconomicCalendarResult> GetAsync(string baseAssetName, string quoteAssetName, DateTimeFilter filter, bool useCache, IPublicCancellationToken cancellationToken)
        {
            return GetAsync(baseAssetName, quoteAssetName, _dateTimeFilterToIntervalService.GetInterval(filter), useCache, cancellationToken);
        }

        public async Task<GetEconomicEventByIdPromiseResult> GetByIdAsync(string asset, string newsInfoId, DateTime date, bool useCache, IPublicCancellationToken cancellationToken)
        {
            // Loads the calendar day of date, from midnight to the next midnight, so repeated
            // lookups in that day can be served by one cached entry.
            var result = await GetAssetRepository(asset).GetAsync(new DateTimeInterval(date.Date, date.Date.AddDays(1)), useCache, cancellationToken);
            if (!result.Succeed)
                return new GetEconomicEventByIdPromiseResult(false, null);
            // An unknown id still succeeds, with a null event.
            return new GetEconomicEventByIdPromiseResult(true, result.Events.FirstOrDefault(e => e.Id == newsInfoId));
        }

        private IAssetEconomicCalendarCachingRepository GetAssetRepository(string assetName)
        {
            lock (_assetRepositories)
            {
                // Get-or-create runs under the lock so concurrent callers share one repository per
                // asset; a null name makes the dictionary throw.
                if (!_assetRepositories.TryGetValue(assetName, out var repository))
                {
                    repository = _cachingRepositoryFactory.Create(assetName, CacheValidityTimeSpan);
                    _assetRepositories.Add(assetName, repository);
                }
                return repository;
            }
        }
    }
}
