/*
 * View model contract for the toolbar item that sorts strategy providers. It exposes the item's
 * kind, visibility, command and title as read-only properties.
 */
using Core.Binding.Core;
using System;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    public interface ISortStrategyProvidersToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        Core.Binding.Core.IMobileCommand Command { get; }
        string Title { get; }
    }
}
