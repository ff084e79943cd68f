/*
 * Factory that creates a spot quotes subscriber for one watchlist symbol model.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes
{
    public interface IWatchlistSymbolSpotQuotesSubscriberFactory
    {
        IWatchlistSymbolSpotQuotesSubscriber Create(ISymbol symbolModel);
    }
}
