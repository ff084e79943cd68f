/*
 * Edit watchlist screen contract: a UI-thread collection of editable rows, an add-symbols command,
 * and Move, which takes the drag and drop indices.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IEditWatchlistViewModel : INavigatableViewModel, IDisposable
    {
        UIThreadCollection<IEditWatchlistSymbolViewModel> Items { get; }
        IAddSymbolsCommand AddSymbolsCommand { get; }

        void Move(int dragIndex, int dropIndex);
    }
}
