/*
 * Creates a watchlist spot-quote subscriber for one symbol. It hands each subscriber the
 * subscription manager and foreground application state that the factory received once through its
 * constructor.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

namespace Mobile.Infrastructure.Watchlist.Quotes
{
    [Export(InstanceKind.Transient, typeof(IWatchlistSymbolSpotQuotesSubscriberFactory))]
    public class WatchlistSymbolSpotQuotesSubscriberFactory : IWatchlistSymbolSpotQuotesSubscriberFactory
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

        public WatchlistSymbolSpotQuotesSubscriberFactory(ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IForegroundApplicationState foregroundApplicationState)
        {
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _foregroundApplicationState = foregroundApplicationState;
        }

        public IWatchlistSymbolSpotQuotesSubscriber Create(ISymbol symbolModel)
        {
            // Each call builds a new subscriber, and the factory keeps no reference to it, so the
            // caller is its only holder.
            return new WatchlistSymbolSpotQuotesSubscriber(symbolModel, _spotQuoteSubscriptionManager, _foregroundApplicationState);
        }
    }
}
