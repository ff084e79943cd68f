/*
 * Menu item contract for a separator. It exposes visibility, a flag for whether it may be the
 * topmost item, a title, two optional icon types and a command, and it signals visibility changes
 * through IsVisibleChanged.
 */
using Core.Binding.Core;
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    public interface IMenuSeparatorViewModel : IMenuItemViewModelBase
    {
        bool IsVisible { get; }
        bool IsValidTopMostItem { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
        MenuAdditionalIconType? MenuAdditionalIconType { get; }
        Core.Binding.Core.IMobileCommand Command { get; }
        event Action IsVisibleChanged;
    }
}
