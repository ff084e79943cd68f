/*
 * Watchlist header contract: the available watchlists with a settable selected one, and commands
 * to select or create a watchlist and to add or edit symbols, with change notification and
 * disposal.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistHeaderViewModel : INotifyPropertyChanged, IDisposable
    {
        IAddSymbolsCommand AddSymbolsCommand { get; }
        IEditSymbolsCommand EditSymbolsCommand { get; }
        IMobileCommand CreateWatchlistCommand { get; }
        IEnumerable<IWatchlistViewModel> Watchlists { get; }
        IWatchlistViewModel SelectedWatchlist { get; set; }
        IMobileCommand SelectWatchlistCommand { get; }
    }
}
