/*
 * Keeps the closing light deals for the period chosen in the history filter settings. It combines
 * a range load from the item source with live deals from the execution event subscription. Loading
 * runs as a singular async operation when both the item source and the range service are ready,
 * and again on each filter period change. Losing either readiness cancels it and marks the
 * repository not ready. During a reload the subscription is suspended, so live deals wait in its
 * buffer and are released by Activate after the load; duplicates by id are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Trade.History;
using Mobile.Domain.Trading.Deals;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    [Export]
    [ExportType(typeof(ILightDealRepository))]
    public sealed class LightDealRepository : ReadyStatusProviderBase, ILightDealRepository
    {
        private readonly IClosingLightDealItemSource _closingLightDealItemSource;
        private readonly IDealProtoExecutionEventSubscription _dealProtoExecutionEventSubscription;
        private readonly IDealRequiredToLoadRangeService _dealRequiredToLoadRangeService;
        private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
        private readonly IRepositoryDomainObjectsDictionary<IClosingLightDeal> _items;
        private readonly ISingularAsyncOperation _loadingOperation;
        private bool _isLoading;

        public LightDealRepository(IClosingLightDealItemSource closingLightDealItemSource,
            IDealProtoExecutionEventSubscription dealProtoExecutionEventSubscription,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory,
            IDealRequiredToLoadRangeService dealRequiredToLoadRangeService,
            IHistoryFilterSettingsStorage historyFilterSettingsStorage,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(ThreadKind.MainThread)
        {
            // Construction must happen on the main thread, matching the ThreadKind passed to the
            // base.
            ThreadAssert.IsMain();

            _closingLightDealItemSource = closingLightDealItemSource;
            _dealProtoExecutionEventSubscription = dealProtoExecutionEventSubscription;
            _dealRequiredToLoadRangeService = dealRequiredToLoadRangeService;
            _historyFilterSettingsStorage = historyFilterSettingsStorage;

            _items = repositoryDomainObjectsDictionaryFactory.Create<IClosingLightDeal>();

            _closingLightDealItemSource.IsReadyChanged += StartLoadingOperationIfReady;
            _dealRequiredToLoadRangeService.IsReadyChanged += StartLoadingOperationIfReady;

            _dealProtoExecutionEventSubscription.Received += OnProtoExecutionEventReceived;
            _historyFilterSettingsStorage.PeriodChangedForSymbol += OnFilterSettingsChanged;
            _historyFilterSettingsStorage.PeriodChangedForAll += OnFilterSettingsChanged;

            _loadingOperation = singularAsyncOperationFactory.Create(nameof(LightDealRepository), LoadItems);

            // Loading starts at once if both sources are already ready; otherwise the
            // IsReadyChanged handlers start it later.
            StartLoadingOperationIfReady();
        }

        public IRepositoryItems<IClosingLightDeal> Items => _items;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // IsLoadingChanged is raised only when the value actually changes.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;

        public event Action<IClosingLightDeal> Received;

        /// <summary>
        /// A live deal is stored only if its id is not yet present, but Received is raised for
        /// every deal, including ones already stored.
        /// </summary>
        private void OnProtoExecutionEventReceived(IClosingLightDeal obj)
        {
            if (!_items.ContainsKey(obj.Id))
            {
                _items.Add(obj);
            }

            Received.Raise(obj);
        }

        private void StartLoadingOperationIfReady()
        {
            if (_dealRequiredToLoadRangeService.IsReady && _closingLightDealItemSource.IsReady)
            {
                _loadingOperation.Start(null, null);
                return;
            }

            // While either source is not ready, the running load is cancelled and the repository
            // reports not ready.
            IsReady = false;
            _loadingOperation.Cancel();
        }

        private async Task LoadItems(IPublicCancellationToken publicCancellationToken)
        {
            DealsLogger.Log($"Will load items");

            // Items are cleared first, so deals from the previous filter period are dropped before
            // the new range is loaded.
            _items.Clear();

            DealsLogger.Log($"Items cleared");

            IsLoading = true;

            var (from, to) = CalculateRequiredRange();

            DealsLogger.Log($"User requested to load range: [{from:G} -> {to:G}]");

            var loadingResult = await _closingLightDealItemSource.LoadAsync(from, to, publicCancellationToken);

            if (loadingResult is Ok<IReadOnlyCollection<IClosingLightDeal>> okResult)
            {
                DealsLogger.Log($"Items are loaded from network and merged with cache. Will set new items. Count of these items: {okResult.Value.Count}");

                IsLoading = false;

                // Items may already hold live deals added by OnProtoExecutionEventReceived while
                // the load was awaited. Loaded deals with those ids are skipped so that each id
                // appears once.
                if (_items.Any())
                {
                    var newItems = okResult.Value
                        .Where(o => !_items.ContainsKey(o.Id))
                        .ToArray();

                    _items.AddRange(newItems);
                }
                else
                {
                    _items.AddRange(okResult.Value);
                }

                // Activate releases the deals buffered during the load; any whose ids were just
                // loaded are then skipped by OnProtoExecutionEventReceived.
                _dealProtoExecutionEventSubscription.Activate();

                IsReady = true;

                return;
            }

            DealsLogger.Log($"Items loading and cache processing returns error. This is possibly not very good.");

            // A cancelled load leaves loading and the live deals to the load that follows it.
            if (publicCancellationToken.IsCanceled)
            {
                return;
            }

            // After a failure that was not a cancellation, live deals are released anyway. IsReady
            // is not set, so the repository stays not ready until a later load succeeds.
            IsLoading = false;
            _dealProtoExecutionEventSubscription.Activate();
        }

        private (DateTime from, DateTime to) CalculateRequiredRange()
        {
            var symbolSettings = _historyFilterSettingsStorage.GetSettingsForRequest();
            // The range service turns the current filter settings into the from/to pair used for
            // the request.
            var range = _dealRequiredToLoadRangeService.CalculateRangeForRequestIncludingCache(symbolSettings);
            return range;
        }

        private void OnFilterSettingsChanged(string _)
        {
            Reload();
        }

        private void OnFilterSettingsChanged()
        {
            Reload();
        }

        private void Reload()
        {
            // Suspending first makes live deals that arrive during the reload wait in the
            // subscription's buffer instead of entering the items that LoadItems is about to
            // clear.
            _dealProtoExecutionEventSubscription.Suspend();
            StartLoadingOperationIfReady();
        }

        public void Dispose()
        {
            _dealRequiredToLoadRangeService.IsReadyChanged -= StartLoadingOperationIfReady;
            _closingLightDealItemSource.IsReadyChanged -= StartLoadingOperationIfReady;
            _dealProtoExecutionEventSubscription.Received -= OnProtoExecutionEventReceived;
            _historyFilterSettingsStorage.PeriodChangedForSymbol -= OnFilterSettingsChanged;
            _historyFilterSettingsStorage.PeriodChangedForAll -= OnFilterSettingsChanged;

            _loadingOperation.Dispose();
        }
    }
}
