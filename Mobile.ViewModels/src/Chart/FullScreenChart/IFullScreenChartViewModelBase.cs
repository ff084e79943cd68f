/*
 * Declares what each full-screen chart screen exposes: the chart, its tools panel, its sheet host,
 * its alerts panel and the connection status. These sit on top of navigation with
 * FullScreenChartViewModelParameters and a hidden action bar.
 */
using Core.Binding.Core;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
  /// <summary>
  /// Shared contract for full-screen chart screens, opened with FullScreenChartViewModelParameters
  /// and with the action bar hidden.
  /// </summary>
  public interface IFullScreenChartViewModelBase :
      INavigatableViewModelWithParameter<FullScreenChartViewModelParameters>,
      IHidesActionBar
  {
    IChartViewModel ChartViewModel { get; }

    IChartToolsPanelViewModel ChartToolsPanelViewModel { get; }

    ConnectionStatusType ConnectionStatus { get; }

    /// <summary>
    /// The sheet host and the tools panel each take FullScreenChartViewModelParameters in
    /// Initialize, the same type this screen is opened with.
    /// </summary>
    IChartSheetViewModel ChartSheetViewModel { get; }

    IChartAlertsPanelViewModel ChartAlertsPanelViewModel { get; }
  }
}
