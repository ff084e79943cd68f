/*
 * Toolbar share item for a position: kind, visibility, title and command. Unlike the order share
 * item, it has no Refresh.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    public interface ISharePositionToolbarItemViewModel : IViewModel, IToolbarItemViewModel
    {
        TabToolbarItemKind Kind { get; }
        bool IsVisible { get; }
        IMobileCommand Command { get; }
        string Title { get; }
    }
}
