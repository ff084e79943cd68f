/*
 * Disposable contract for the chat menu item that listens for culture changes. It exposes a title
 * and an optional icon type.
 */
using System;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Chat
{
    public interface IChatMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
