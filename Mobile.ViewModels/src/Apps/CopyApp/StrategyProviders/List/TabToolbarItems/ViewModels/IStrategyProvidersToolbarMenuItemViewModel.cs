/*
 * View model contract for a toolbar menu. Besides kind, visibility and title, it holds a read-only
 * collection of child toolbar items, and its command may be null.
 */
using Core.Binding.Core;
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    public interface IStrategyProvidersToolbarMenuItemViewModel : IViewModel, IToolbarMenuViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        Core.Binding.Core.IMobileCommand? Command { get; }
        string Title { get; }
        IReadOnlyCollection<IToolbarItemViewModel> MenuItems { get; }
    }
}
