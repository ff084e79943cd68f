/*
 * Disposable marker type for an object that holds spot quote subscriptions for a watchlist symbol.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Quotes
{
    public interface IWatchlistSymbolSpotQuotesSubscriber : IDisposable
    {
    }
}
