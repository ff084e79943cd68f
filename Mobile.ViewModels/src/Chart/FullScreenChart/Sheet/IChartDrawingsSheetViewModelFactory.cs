/*
 * Builds a drawings sheet view model from the shared chart context, the drawing repository, and
 * the frame-period and symbol contexts.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IChartDrawingsSheetViewModelFactory
  {
    IChartDrawingsSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext,
        IMainThreadDrawingRepository mainThreadDrawingRepository,
        IChartFramePeriodContext chartFramePeriodContext, ISymbolContext symbolContext);
  }
}
