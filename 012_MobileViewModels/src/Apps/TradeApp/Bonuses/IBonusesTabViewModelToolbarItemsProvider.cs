using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
