/*
 * Supplies the toolbar items for the watchlist tab by passing the find-and-add-symbols factory to
 * MainTabViewModelToolbarItemsProviderBase.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
    public sealed class WatchlistTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IWatchlistTabViewModelToolbarItemsProvider
    {
        public WatchlistTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(findAndAddSymbolsToolbarItemViewModelFactory)
        {
        }
    }
}
