/*
 * Creates the frame-period footer item from the shared chart context, the frame-period context and
 * the chart JSON context.
 */
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IChartFramePeriodFooterViewModelFactory
  {
    IChartFramePeriodFooterViewModel Create(IThreadSafeChartContext threadSafeChartContext,
        IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
  }
}
