/*
 * Supplies the toolbar items for the main orders tab. The find-and-add-symbols factory goes
 * straight to MainTabViewModelToolbarItemsProviderBase.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Orders
{
    public sealed class MainOrdersTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IMainOrdersTabViewModelToolbarItemsProvider
    {
        public MainOrdersTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(findAndAddSymbolsToolbarItemViewModelFactory)
        {
        }
    }
}
