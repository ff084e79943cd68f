/*
 * Holds one strategy provider instance per id and keeps those instances current from pushed
 * events. Providers enter through AddIfNew, from Created events or from repositories. Updated
 * events copy data into the cached instance, and Deleted events mark it deleted while leaving it
 * in the cache. Everything is dropped when the communicator becomes not ready, so a later session
 * starts empty.
 */
using System.Collections.Concurrent;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.SingleForBounded, "Copy", typeof(IStrategyProvidersCache))]
    public class StrategyProvidersCache : IStrategyProvidersCache
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        /// <summary>
        /// A concurrent dictionary, while the event handlers assert the main thread; AddIfNew and
        /// Get carry no such assertion.
        /// </summary>
        private readonly ConcurrentDictionary<long, IStrategyProvider> _cache = new ConcurrentDictionary<long, IStrategyProvider>();
        private readonly IStrategyProviderStateEventsObserver _strategyProviderStateEventsObserver;

        public StrategyProvidersCache(ICIdCommunicator cIdCommunicator,
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver)
        {
            _cIdCommunicator = cIdCommunicator;
            _strategyProviderStateEventsObserver = strategyProviderStateEventsObserver;

            _cIdCommunicator.IsReadyChanged += OnCIdCommunicatorIsReadyChanged;
            _strategyProviderStateEventsObserver.Created += AddIfNew;
            _strategyProviderStateEventsObserver.Updated += OnStrategyProviderStateUpdated;
            _strategyProviderStateEventsObserver.Deleted += OnStrategyProviderStateDeleted;
        }

        public void AddIfNew(IStrategyProvider strategyProvider)
        {
            // TryAdd never replaces, so the first instance stored for an id stays the shared one
            // and a later duplicate is ignored.
            _cache.TryAdd(strategyProvider.Id, strategyProvider);
        }

        public IStrategyProvider Get(long strategyProviderId)
        {
            if (_cache.TryGetValue(strategyProviderId, out var strategyProvider))
            {
                return strategyProvider;
            }

            return null;
        }

        private void OnCIdCommunicatorIsReadyChanged()
        {
            // Only the change to not ready clears; becoming ready leaves the cache as it is.
            if (_cIdCommunicator.IsNotReady())
            {
                _cache.Clear();
            }
        }

        private void OnStrategyProviderStateUpdated(IStrategyProvider strategyProvider)
        {
            ThreadAssert.IsMain();

            // Updates for ids not in the cache are dropped, not added, so only providers already
            // stored are tracked.
            Get(strategyProvider.Id)?.Update(strategyProvider);
        }

        private void OnStrategyProviderStateDeleted(long strategyProviderId)
        {
            ThreadAssert.IsMain();

            // The entry stays, so Get keeps returning the provider with its deleted status until
            // the next clear.
            Get(strategyProviderId)?.SetDeletedStatus();
        }

        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= OnCIdCommunicatorIsReadyChanged;
            _strategyProviderStateEventsObserver.Created -= AddIfNew;
            _strategyProviderStateEventsObserver.Updated -= OnStrategyProviderStateUpdated;
            _strategyProviderStateEventsObserver.Deleted -= OnStrategyProviderStateDeleted;
        }
    }
}
