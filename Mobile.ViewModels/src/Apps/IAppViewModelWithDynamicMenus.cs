/*
 * App view model whose menus can be hidden, with an event raised when that changes.
 */
namespace Mobile.ViewModels.Apps
{
    using System;

    public interface IAppViewModelWithDynamicMenus : IAppViewModel
    {
        bool HideMenus { get; }

        event Action HideMenusChanged;
    }
}
