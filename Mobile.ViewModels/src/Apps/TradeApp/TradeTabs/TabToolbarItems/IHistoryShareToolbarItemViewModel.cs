/*
 * Bindable toolbar item contract that exposes its Kind, a visibility flag, a title and the command
 * run when the item is tapped.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IHistoryShareToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
    }
}
