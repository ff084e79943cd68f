/*
 * Declares a disposable holder of the tab view models for modifying a position.
 */
using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionTabProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
