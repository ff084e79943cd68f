using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that removes funds from the follower.</summary>
    public interface IRemoveFundsMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
