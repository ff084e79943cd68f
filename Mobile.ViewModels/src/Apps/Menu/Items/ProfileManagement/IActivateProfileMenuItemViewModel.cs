/*
 * Disposable contract for the activate-profile menu item that listens for culture changes. It
 * exposes visibility, a title and an optional icon type.
 */
using System;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    public interface IActivateProfileMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
