/*
 * Charts tab contract: a header view model for choosing workspaces, a UI-thread collection of
 * chart cards, and a title and analytic id.
 */
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IChartsTabViewModel : ITabViewModel, INotifyPropertyChanged, IAnalyticIdProvider, ITitleProvider
    {
        IChartsTabHeaderViewModel HeaderViewModel { get; }
        IUIThreadCollection<IWorkspaceChartCardViewModel> ChartCards { get; }
    }
}
