/*
 * Creates an array of checkbox items for the given symbol name.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public interface ISymbolInWatchlistsItemsViewModelFactory
    {
        ISymbolInWatchlistsItemViewModel[] Create(string symbolName);
    }
}
