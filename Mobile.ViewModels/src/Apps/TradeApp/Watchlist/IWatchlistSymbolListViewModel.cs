/*
 * Watchlist symbol list holding base row view models in a UI-thread collection, plus a loading
 * flag.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistSymbolListViewModel : IDisposable
    {
        UIThreadCollection<IWatchlistSymbolViewModelBase> Items { get; }
        bool IsLoading { get; }
    }
}
