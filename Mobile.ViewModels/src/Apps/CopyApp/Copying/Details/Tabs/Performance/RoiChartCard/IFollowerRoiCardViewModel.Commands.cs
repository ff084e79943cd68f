/*
 * Adds the ROI card's statistic periods and two mode-selection commands to the partial card
 * interface. The periods are an ObservableCollection, so adding or removing items raises
 * collection-change notifications to bound views.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard
{
    public partial interface IFollowerRoiCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        // Mode is settable; SelectRoiCommand and SelectEquityCommand give a bindable way to change it.
        ObservableCollection<IRoiPeriodViewModel> StatisticPeriodsList { get; }
        /// <summary>
        /// Together with the next command, this covers the two RoiCardMode values, Roi and Equity.
        /// </summary>
        IMobileCommand SelectRoiCommand { get; }
        IMobileCommand SelectEquityCommand { get; }
    }
}
