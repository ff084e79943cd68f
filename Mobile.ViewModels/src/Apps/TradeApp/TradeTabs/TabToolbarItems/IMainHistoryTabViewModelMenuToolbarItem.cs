/*
 * Bindable toolbar menu contract with a Kind, visibility, title and command, plus a read-only
 * collection of nested toolbar items. A view can show the command's target or expand the nested
 * items as a submenu.
 */
using Core.Binding.Core;
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IMainHistoryTabViewModelMenuToolbarItem : IViewModel, IToolbarMenuViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
        IReadOnlyCollection<IToolbarItemViewModel> MenuItems { get; }
    }
}
