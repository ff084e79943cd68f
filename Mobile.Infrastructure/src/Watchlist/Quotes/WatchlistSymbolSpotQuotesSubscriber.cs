/*
 * Keeps a spot quote subscription for one watchlist symbol open only while the app is in the
 * foreground. The Activated event opens it and the Deactivated event closes it. The only shared
 * state is the single subscription field. Dispose detaches both handlers and then releases the
 * subscription.
 */
using System;
using Mobile.Infrastructure.Application.States;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

namespace Mobile.Infrastructure.Watchlist.Quotes
{
    public class WatchlistSymbolSpotQuotesSubscriber : IWatchlistSymbolSpotQuotesSubscriber, IDisposable
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbol _symbolModel;
        /// <summary>
        /// Null whenever no subscription is held: before the first subscribe, after any
        /// unsubscribe, and after Dispose.
        /// </summary>
        private ISubscription _spotQuotesSubscription;

        public WatchlistSymbolSpotQuotesSubscriber(ISymbol symbolModel,
                                                   ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
                                                   IForegroundApplicationState foregroundApplicationState)
        {
            _symbolModel = symbolModel;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _foregroundApplicationState = foregroundApplicationState;

            _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
            _foregroundApplicationState.Deactivated += OnForegroundApplicationStateDeactivated;

            // The events only report later transitions. If the app is already active at
            // construction, the subscription must start here; otherwise it waits for the first
            // Activated.
            if (_foregroundApplicationState.IsActive)
            {
                Subscribe();
            }
        }

        private void OnForegroundApplicationStateDeactivated()
        {
            Unsubscribe();
        }

        private void OnForegroundApplicationStateActivated()
        {
            Subscribe();
        }

        private void Subscribe()
        {
            _spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbol(_symbolModel);
        }

        private void Unsubscribe()
        {
            // The null check makes this a no-op when nothing is held, for example when Deactivated
            // fires before any Activated.
            _spotQuotesSubscription?.Unsubscribe();
            // Clearing the field makes a second call, such as Dispose after a deactivation, skip
            // the subscription that was already released.
            _spotQuotesSubscription = null;
        }

        public void Dispose()
        {
            // The handlers are detached before the final Unsubscribe so that a later Activated
            // cannot reopen a subscription after disposal.
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
            _foregroundApplicationState.Deactivated -= OnForegroundApplicationStateDeactivated;

            Unsubscribe();
        }
    }
}
