using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>The follower action menu item that adds funds to the follower.</summary>
    public interface IAddFundsMenuItemViewModel : IActionMenuItemViewModel
    {
    }
}
