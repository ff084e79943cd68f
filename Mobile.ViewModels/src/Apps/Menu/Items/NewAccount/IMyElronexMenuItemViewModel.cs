/*
 * Disposable contract for a menu item that listens for culture changes. It exposes visibility, a
 * title, an optional icon type and an optional additional icon type.
 */
using System;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount
{
    public interface IMyElronexMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
        MenuAdditionalIconType? MenuAdditionalIconType { get; }
    }
}
