using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that restarts copying of a paused follower.</summary>
    public interface IRestartCopyingMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
