/*
 * Disposable marker type for symbol category view models used when finding symbols.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.FindSymbols
{
    public interface ISymbolCategoryViewModel : IDisposable
    {
    }
}
