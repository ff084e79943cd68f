using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that stops copying.</summary>
    public interface IStopCopyingMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
