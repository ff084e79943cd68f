/*
 * Editable watchlist row exposing its includable symbol view model and two Try methods that place
 * its sort order before or after a target symbol, each reporting success.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IEditWatchlistSymbolViewModel : IWatchlistSymbolViewModelBase
    {
        IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

        bool TrySetSortOrderBefore(int sortOrder, string targetSymbol);
        bool TrySetSortOrderAfter(int sortOrder, string targetSymbol);
    }
}
