/*
 * Supplies the toolbar items for the bonuses tab. It only forwards the find-and-add-symbols item
 * factory to MainTabViewModelToolbarItemsProviderBase and adds nothing of its own.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Bonuses
{
    public sealed class BonusesTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, IBonusesTabViewModelToolbarItemsProvider
    {
        public BonusesTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(findAndAddSymbolsToolbarItemViewModelFactory)
        {
        }
    }
}
