/*
 * Supplies the action menu items for a follower; the provider is disposable.
 */
using Mobile.ViewModels.Controls.ActionMenu;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu
{
    public interface IFollowerActionMenuItemsProvider : IDisposable
    {
        IActionMenuItemViewModel[] MenuItems { get; }
    }
}
