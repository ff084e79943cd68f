/*
 * Creates one favourite entry for the given ChartFramePeriod, using the shared chart and
 * frame-period contexts.
 */
using Mobile.Domain.ChartFrames;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IFavoriteChartFramePeriodViewModelFactory
  {
    IFavoriteChartFramePeriodViewModel Create(ChartFramePeriod chartFramePeriod,
        IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext);
  }
}
