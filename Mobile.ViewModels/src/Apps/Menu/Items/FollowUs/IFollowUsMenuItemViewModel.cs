/*
 * Disposable contract for the follow-us menu item that listens for culture changes. It exposes a
 * culture name, visibility, a title and an optional icon.
 */
using System;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.FollowUs
{
    public interface IFollowUsMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        string CultureName { get; }
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
