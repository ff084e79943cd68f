/*
 * Disposable contract for the new trading account menu item that listens for culture changes. It
 * exposes visibility, a title and an optional icon.
 */
using System;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.NewAccount
{
    public interface INewTradingAccountMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
