/*
 * Toolbar item contract that adds a display Title to the base toolbar item, with nothing else.
 */
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IFindAndAddSymbolsToolbarItemViewModel : IToolbarItemViewModel
    {
        string Title { get; }
    }
}
