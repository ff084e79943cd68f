/*
 * Keeps one spot-quote subscription alive for whichever symbol the symbol context currently holds.
 * The constructor subscribes for the current symbol and listens for context changes. Each change
 * releases the old subscription before taking one for the new symbol. Dispose stops listening and
 * releases the last subscription.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.ViewModels.Symbols
{
    public sealed class ScopeSpotQuotesAutoSubscriber : MemoryTrackingObject, ISpotQuotesAutoSubscriberPerDependency
    {
        #region Constructors

        public ScopeSpotQuotesAutoSubscriber(
            ISymbolContext symbolContext,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
        {
            _symbolContext = symbolContext;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;

            _symbolContext.ValueChanged += OnContextValueChanged;
            _spotQuotesSubscription = SubscribeToSymbol();
        }

        private ISubscription SubscribeToSymbol()
        {
            return _spotQuoteSubscriptionManager.SubscribeToSymbol(_symbolContext.Value);
        }
        #endregion

        #region Private Methods

        private void OnContextValueChanged()
        {
            // This guards against a change notification that arrives after Dispose, which would
            // otherwise open a new subscription that nothing releases.
            if (_isDisposed)
            {
                return;
            }
            // The old subscription is released first, so each instance holds at most one live
            // subscription.
            _spotQuotesSubscription.Unsubscribe();
            _spotQuotesSubscription = SubscribeToSymbol();
        }
        #endregion

        #region Fields

        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISymbolContext _symbolContext;
        private bool _isDisposed;
        private ISubscription _spotQuotesSubscription;
        #endregion

        #region ISpotQuotesAutoSubscriberPerDependency Members
        public void Dispose()
        {
            _isDisposed = true;
            _symbolContext.ValueChanged -= OnContextValueChanged;
            _spotQuotesSubscription.Unsubscribe();
        }
        #endregion
    }
}
