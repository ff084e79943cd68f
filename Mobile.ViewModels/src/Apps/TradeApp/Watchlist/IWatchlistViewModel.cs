/*
 * One watchlist entry: its model, key and name, editable and removable flags, and commands to edit
 * or remove it.
 */
using Mobile.Domain.CId.Watchlist;
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistViewModel : IDisposable
    {
        string Name { get; }
        bool IsEditable { get; }
        bool IsRemovable { get; }
        IMobileCommand RemoveWatchlistCommand { get; }
        string Key { get; }
        IWatchlistModel Model { get; }
        IMobileCommand EditWatchlistCommand { get; }
    }
}
