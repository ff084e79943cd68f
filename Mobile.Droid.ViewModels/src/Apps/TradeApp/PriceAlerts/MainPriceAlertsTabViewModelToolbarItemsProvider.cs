/*
 * Supplies the toolbar items for the main price-alerts tab. It only passes the
 * find-and-add-symbols factory to MainTabViewModelToolbarItemsProviderBase.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts
{
    public sealed class MainPriceAlertsTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IMainPriceAlertsTabViewModelToolbarItemsProvider
    {
        public MainPriceAlertsTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(findAndAddSymbolsToolbarItemViewModelFactory)
        {
        }
    }
}
