/*
 * Toolbar item view model that exposes its kind, title, visibility and command. Command spells out
 * Core.Binding.Core, the same namespace the using directive imports.
 */
using Core.Binding.Core;
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.Automate
{
    public interface IAutomateAppSearchToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        string Title { get; }
        bool IsVisible { get; }
        Core.Binding.Core.IMobileCommand Command { get; }
    }
}
