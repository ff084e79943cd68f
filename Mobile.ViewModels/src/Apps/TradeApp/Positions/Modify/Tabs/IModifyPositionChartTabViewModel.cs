/*
 * Chart tab on the position modification screen: an embedded chart that is also a tab, with a
 * title, an info message and its own toolbar items. It must be disposed.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionChartTabViewModel : IEmbeddedChartViewModel, ViewModels.Base.Tabs.ITabViewModel, IDisposable
    {
        string Title { get; }
        string TabInfoMessage { get; }
        IReadOnlyCollection<ViewModels.Base.TabToolbarItems.IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
