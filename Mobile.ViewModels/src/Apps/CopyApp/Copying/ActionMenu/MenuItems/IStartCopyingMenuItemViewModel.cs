using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that starts copying the follower's strategy from another account.</summary>
    public interface IStartCopyingMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
