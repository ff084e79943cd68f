/*
 * View model contract for the share toolbar item. It exposes kind, visibility, command and a
 * non-nullable title as read-only properties.
 */
using System;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    public interface IStrategyProvidersShareToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
    }
}
