/*
 * Disposable contract for the tutorial menu item that listens for culture changes. It exposes a
 * title, an optional icon type and visibility.
 */
using System;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.Tutorial
{
    public interface ITutorialMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        string Title { get; }
        MenuIconType? MenuIconType { get; }
        bool IsVisible { get; }
    }
}
