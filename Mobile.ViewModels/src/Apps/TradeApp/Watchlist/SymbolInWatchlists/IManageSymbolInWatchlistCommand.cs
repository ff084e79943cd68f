/*
 * Command contract for managing a symbol's watchlist membership, which also has to be disposed.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public interface IManageSymbolInWatchlistCommand : IMobileCommand, IDisposable
    {
    }
}
