using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that sets the follower's equity stop loss.</summary>
    public interface ISetEquityStopLossMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
