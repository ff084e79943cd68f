/*
 * Toolbar share item for an order: kind, visibility, title and command, plus a parameterless
 * Refresh.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public interface IShareOrderToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
        void Refresh();
    }
}
