/*
 * Keeps the filtered and sorted list of strategy providers and loads it in pages of LoadingLimit.
 * Each request uses the current filter settings and uses the number of providers already held as
 * the offset. A full page leaves CanLoadMore true, and a shorter one clears it. A full refresh
 * starts when the constructor runs, when the filter or sorting changes, after a reconnect, and
 * when the current app changes; the last two only take effect while Copy is the selected app. A
 * stopped provider is removed from the list, and SortingApplied fires only after a refresh caused
 * by a sorting change succeeds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Domain.TryResult;
using Mobile.Infrastructure.Server.Reconnect;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFilteredStrategyProviderRepository))]
    public sealed class FilteredStrategyProviderRepository : StrategyProviderRepositoryBase, IFilteredStrategyProviderRepository
    {
        /// <summary>
        /// Page size: each load asks for at most this many providers, and a page of exactly this
        /// size is what keeps CanLoadMore true.
        /// </summary>
        public const int LoadingLimit = 20;

        private readonly ICopyAvailableRequestsStatusService _copyAvailableRequestsStatusService;
        private readonly ICurrentAppService _currentAppService;
        private readonly IReconnectionService _reconnectionService;
        private readonly IFilteredStrategyProviderLoader _strategyProviderLoader;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        /// <summary>
        /// Starts as true, so more can be requested before the first page has been checked.
        /// </summary>
        private bool _canLoadMore = true;

        public FilteredStrategyProviderRepository(
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IFilteredStrategyProviderLoader strategyProviderLoader,
            ICopyAvailableRequestsStatusService copyAvailableRequestsStatusService,
            IStrategyProvidersCache strategyProvidersCache,
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver,
            IReconnectionService reconnectionService,
            ICurrentAppService currentAppService
        )
            : base(strategyProviderLoader, strategyProvidersCache, strategyProviderStateEventsObserver)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _strategyProviderLoader = strategyProviderLoader;
            _copyAvailableRequestsStatusService = copyAvailableRequestsStatusService;
            _reconnectionService = reconnectionService;
            _currentAppService = currentAppService;

            _strategyProvidersFilterSettingsStorage.SettingsChanged += RefreshStrategyProvidersCollectionWithNewFilter;
            _strategyProvidersFilterSettingsStorage.SortingChanged += RefreshStrategyProvidersCollectionWithNewSorting;

            _reconnectionService.Reconnected += RefreshStrategyProvidersCollectionOnExternalEvent;
            _currentAppService.Changed += RefreshStrategyProvidersCollectionOnExternalEvent;

            RefreshStrategyProvidersCollectionWithNewFilter();
        }

        public bool CanLoadMore
        {
            get => _canLoadMore;

            private set
            {
                // An event is raised only on a real change, so setting the same value again raises
                // nothing.
                if (_canLoadMore == value)
                    return;

                _canLoadMore = value;

                CanLoadMoreChanged.Raise();
            }
        }

        public event Action CanLoadMoreChanged;

        public event Action SortingApplied;

        /// <summary>
        /// Reconnects and app switches are ignored unless Copy is the selected app, so another app
        /// does not trigger server loads for this list.
        /// </summary>
        private async void RefreshStrategyProvidersCollectionOnExternalEvent()
        {
            if (_currentAppService.SelectedApp != AppKind.Copy)
                return;

            await RefreshStrategyProvidersCollection();
        }

        private async void RefreshStrategyProvidersCollectionWithNewFilter()
        {
            await RefreshStrategyProvidersCollection();
        }

        private async void RefreshStrategyProvidersCollectionWithNewSorting()
        {
            // Only a successful refresh raises SortingApplied; a failed one leaves listeners
            // without the signal.
            var isSucceed = await RefreshStrategyProvidersCollection();

            if (isSucceed)
                SortingApplied.Raise();
        }

        protected override void OnLoadMoreAsyncCompleted(int loadedStrategyProvidersCount)
        {
            base.OnLoadMoreAsyncCompleted(loadedStrategyProvidersCount);

            // For example, 20 loaded gives true, since there may be a next page; 13 or 0 gives
            // false, since the server had no more to send.
            CanLoadMore = (loadedStrategyProvidersCount == LoadingLimit);

            // Reports to the status service that filtered strategies have loaded, after the base
            // handling and the CanLoadMore update.
            _copyAvailableRequestsStatusService.SetFilteredStrategiesLoaded();
        }

        protected override void OnStrategyProviderLoaderReady()
        {
            // Set before the base handler runs, so any load the base starts once the loader is
            // ready is not blocked by a false flag left from an earlier short page.
            CanLoadMore = true;
            base.OnStrategyProviderLoaderReady();
        }

        protected override Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken cancellationToken)
        {
            // The current item count is used as the offset, so with 40 providers held the next
            // request asks for items 40 onward, up to 20 of them.
            var existingStrategyProvidersCount = StrategyProviders.Count;

            return _strategyProviderLoader
                .LoadFilteredAsync(_strategyProvidersFilterSettingsStorage.CurrentSettings, existingStrategyProvidersCount, LoadingLimit, cancellationToken)
                .HandleCancellation();
        }

        protected override void OnStrategyProviderStopped(IStrategyProvider strategyProvider)
        {
            base.OnStrategyProviderStopped(strategyProvider);

            // A stopped provider no longer fits the filtered list, so after the base handling it
            // is deleted from the collection by id.
            DeleteStrategyProviderFromCollection(strategyProvider.Id);
        }

        public override void Dispose()
        {
            // All four subscriptions made in the constructor are removed before the base Dispose
            // runs.
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= RefreshStrategyProvidersCollectionWithNewFilter;
            _strategyProvidersFilterSettingsStorage.SortingChanged -= RefreshStrategyProvidersCollectionWithNewSorting;

            _reconnectionService.Reconnected -= RefreshStrategyProvidersCollectionOnExternalEvent;
            _currentAppService.Changed -= RefreshStrategyProvidersCollectionOnExternalEvent;

            base.Dispose();
        }
    }
}
