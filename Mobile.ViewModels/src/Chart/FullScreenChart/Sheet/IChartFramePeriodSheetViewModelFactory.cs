/*
 * Creates the frame-period sheet from the same three inputs as the footer factory: the chart,
 * frame-period and chart JSON contexts.
 */
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IChartFramePeriodSheetViewModelFactory
  {
    IChartFramePeriodSheetViewModel Create(
        IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext,
        IChartJsonContext chartJsonContext);
  }
}
