/*
 * Toolbar item contract that adds only a Kind value to the base toolbar item.
 */
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IAggregatePositionsToolbarItemViewModel : IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
    }
}
