/*
 * Reference-counts market depth subscribers per symbol id. The first subscriber puts the symbol
 * into the scheduled refresh rotation and the last one to leave takes it out, while each
 * subscriber holds its own spot quote subscription. Each readiness change of the scheduled service
 * starts a new context and forgets all counts. Subscriptions from an older context only release
 * their spot quotes on unsubscribe.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols.Quotes;
using Core.Tools.Extensions;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IMarketDepthCachedSubscriptionManager))]
    public class MarketDepthCachedSubscriptionManager : ReadyStatusWrapper, IMarketDepthCachedSubscriptionManager
    {
        private readonly IMarkedDepthScheduledRefreshService _markedDepthScheduledRefreshService;
        private readonly ISubscriptionFactory<CachedMarketDepthSubscriptionKey> _spotQuotesSubscriptionFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISubscriptionContextIdProvider _contextIdProvider;
        
        /// <summary>
        /// Subscriber count per symbol id; an entry exists only while its count is above zero.
        /// </summary>
        private readonly Dictionary<long, int> _subscribersCounters = new Dictionary<long, int>();

        public MarketDepthCachedSubscriptionManager
        (
            IMarkedDepthScheduledRefreshService markedDepthScheduledRefreshService,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            ISubscriptionFactory<CachedMarketDepthSubscriptionKey> spotQuotesSubscriptionFactory,
            IFactory<ISubscriptionContextIdProvider> contextIdProviderFactory
        )
            : base(markedDepthScheduledRefreshService)
        {
            _markedDepthScheduledRefreshService = markedDepthScheduledRefreshService;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _spotQuotesSubscriptionFactory = spotQuotesSubscriptionFactory;
            _contextIdProvider = contextIdProviderFactory.Create();

            _markedDepthScheduledRefreshService.IsReadyChanged += OnMarkedDepthScheduledRefreshServiceIsReadyChanged;
        }
        
        public ISubscription Subscribe(ISymbol symbolModel)
        {
            if (!_markedDepthScheduledRefreshService.IsReady)
            {
                // This subscription uses the invalid context id and an empty spot quote
                // subscription and gets no Unsubscribed handler, so it never touches the counters.
                return _spotQuotesSubscriptionFactory.Create(new CachedMarketDepthSubscriptionKey(symbolModel,_contextIdProvider.GetInvalidContextId(), EmptySpotQuotesSubscription.Instance));
            }
        
            var symbolId = symbolModel.Id;
            
            if (_subscribersCounters.ContainsKey(symbolId))
            {
                _subscribersCounters[symbolId]++;
            }
            else
            {
                // Only the first subscriber for a symbol adds it to the rotation. E.g. two
                // Subscribe calls for one symbol give a count of 2 and a single AddSymbol.
                _subscribersCounters.Add(symbolId, 1);
            
                _markedDepthScheduledRefreshService.AddSymbol(symbolModel);
            }
            
            // Spot quotes are subscribed per subscriber, not per symbol, and each is released
            // again in OnSubscriptionUnsubscribed.
            var spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(symbolModel.AsArray());

            var subscriptionKey = new CachedMarketDepthSubscriptionKey(symbolModel, _contextIdProvider.GetContextId(),spotQuotesSubscription);
            
            var subscription = _spotQuotesSubscriptionFactory.Create(subscriptionKey);
            subscription.Unsubscribed += OnSubscriptionUnsubscribed;
        
            return subscription;
        }
        
        private void OnMarkedDepthScheduledRefreshServiceIsReadyChanged()
        {
            // Bumping the context id marks every subscription handed out so far as stale. The
            // counters are cleared with it, matching the scheduled service dropping its symbols on
            // the same change.
            _contextIdProvider.Increase();
            _subscribersCounters.Clear();
        }
        
        private void OnSubscriptionUnsubscribed(ISubscriptionWithEvent<CachedMarketDepthSubscriptionKey> subscriptionWithEvent, CachedMarketDepthSubscriptionKey key)
        {
            subscriptionWithEvent.Unsubscribed -= OnSubscriptionUnsubscribed;

            // A stale subscription's symbol was already forgotten when the context changed, so
            // only its spot quote subscription is released.
            if (key.ContextId != _contextIdProvider.GetContextId())
            {
                key.SpotQuotesSubscription.Unsubscribe();
                return;
            }

            var symbolId = key.SymbolModel.Id;
            
            _subscribersCounters[symbolId]--;
        
            // With the counts from the example above, the first unsubscribe leaves 1 and the
            // second reaches 0, which removes the symbol from the rotation and drops its counter
            // entry.
            if (_subscribersCounters[symbolId] == 0)
            {
                _markedDepthScheduledRefreshService.RemoveSymbol(key.SymbolModel);
                
                _subscribersCounters.Remove(symbolId);
            }
        
            key.SpotQuotesSubscription.Unsubscribe();
        }

        public override void Dispose()
        {
            _markedDepthScheduledRefreshService.IsReadyChanged -= OnMarkedDepthScheduledRefreshServiceIsReadyChanged;

            base.Dispose();
        }
    }
}
