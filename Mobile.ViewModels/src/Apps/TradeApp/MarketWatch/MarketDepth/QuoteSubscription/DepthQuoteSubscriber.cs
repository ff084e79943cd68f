/*
 * Keeps one market depth subscription open for the current symbol while a boolean state source
 * says it should be. The constructor hooks both value sources' Invalidated events and applies the
 * current state at once. A state change subscribes or unsubscribes through the manager, and a
 * symbol change drops any subscription and re-applies the state so a new one opens for the new
 * symbol. At most one subscription is held, in _subscription, which is null when none is open.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.MarketWatch.MarketDepth.QuoteSubscription
{
    public class DepthQuoteSubscriber :
        IDepthQuoteSubscriber
    {
        private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
        private readonly IValueSourcePerDependency<bool> _subscriptionStateSource;
        private readonly IValueSourcePerDependency<ISymbol> _symbolModelValueSource;
        private ISubscription _subscription;

        public DepthQuoteSubscriber(IValueSourcePerDependency<ISymbol> symbolModelValueSource,
            IValueSourcePerDependency<bool> subscriptionStateSource,
            IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
        {
            _symbolModelValueSource = symbolModelValueSource;
            _subscriptionStateSource = subscriptionStateSource;
            _marketDepthSubscriptionManager = marketDepthSubscriptionManager;

            _subscriptionStateSource.Invalidated += OnSubscriptionStateChanged;
            _symbolModelValueSource.Invalidated += OnSymbolModelValueSourceInvalidated;

            OnSubscriptionStateChanged();
        }

        private void OnSymbolModelValueSourceInvalidated()
        {
            //to avoid duplicate subscribing
            _subscription?.Unsubscribe();
            _subscription = null;
            OnSubscriptionStateChanged();
        }

        private void OnSubscriptionStateChanged()
        {
            if (_subscriptionStateSource.Value)
            {
                SubscribeIfNeeded();
            }
            else
            {
                UnsubscribeIfNeeded();
            }
        }

        private void SubscribeIfNeeded()
        {
            // Returning when a subscription exists keeps repeated state notifications from opening
            // duplicates; with a null symbol nothing is subscribed until the symbol source
            // invalidates again.
            if (_subscription != null) return;

            var symbolModel = _symbolModelValueSource.Value;
            if (symbolModel == null) return;

            _subscription = _marketDepthSubscriptionManager.Subscribe(symbolModel.Id);
        }

        private void UnsubscribeIfNeeded()
        {
            if (_subscription == null) return;

            _subscription.Unsubscribe();
            _subscription = null;
        }

        /// <summary>
        /// Both handlers are detached before unsubscribing so no notification can reopen a
        /// subscription after disposal.
        /// </summary>
        public void Dispose()
        {
            _symbolModelValueSource.Invalidated -= OnSymbolModelValueSourceInvalidated;
            _subscriptionStateSource.Invalidated -= OnSubscriptionStateChanged;

            UnsubscribeIfNeeded();
        }
    }
}
