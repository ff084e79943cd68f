/*
 * Builds a tools panel view model from the shared chart state it needs: the thread-safe chart
 * context, the indicator service, the drawing repository, and the frame-period, chart JSON and
 * symbol contexts. The full-screen parameters are not passed here; they go through
 * IChartToolsPanelViewModel.Initialize.
 */
using Mobile.AlgoModel;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.PriceAlerts;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
  public interface IChartToolsPanelViewModelFactory
  {
    IChartToolsPanelViewModel Create(IThreadSafeChartContext threadSafeChartContext,
        IMainThreadIndicatorService mainThreadIndicatorService,
        IMainThreadDrawingRepository mainThreadDrawingRepository,
        IChartFramePeriodContext chartFramePeriodContext,
        IChartJsonContext chartJsonContext,
        ISymbolContext symbolContext);
  }
}
