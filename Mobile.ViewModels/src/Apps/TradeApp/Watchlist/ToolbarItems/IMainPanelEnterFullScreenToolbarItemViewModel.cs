/*
 * Marker toolbar item type for entering full screen in the main panel.
 */
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems
{
    public interface IMainPanelEnterFullScreenToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
