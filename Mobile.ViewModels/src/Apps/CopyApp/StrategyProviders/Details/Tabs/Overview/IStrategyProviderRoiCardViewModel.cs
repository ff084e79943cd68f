/*
 * ROI card of the overview tab that switches between an ROI chart and an equity chart according to
 * Mode, through two select commands. Its selectable ROI periods sit in an observable collection,
 * so the view sees additions and removals.
 */
using System;
using System.Collections.ObjectModel;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderRoiCardViewModel : IViewModel, IDisposable
    {
        RoiCardMode Mode { get; }

        IRoiChartWithAxesViewModel RoiChartViewModel { get; }
        /// <summary>
        /// Marked CanBeNull, so callers must handle a missing equity chart.
        /// </summary>
        [CanBeNull] IEquityChartWithAxesViewModel EquityChartWithAxesViewModel { get; }

        [NotNull, ItemNotNull]
        ObservableCollection<IRoiPeriodViewModel> StatisticPeriodsList { get; }

        [NotNull]
        IMobileCommand SelectRoiCommand { get; }

        [NotNull]
        IMobileCommand SelectEquityCommand { get; }
    }
}
