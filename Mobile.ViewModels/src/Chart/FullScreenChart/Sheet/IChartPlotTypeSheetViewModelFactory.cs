/*
 * Creates the plot-type sheet from the shared chart context, the frame-period context and the
 * symbol context.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
  public interface IChartPlotTypeSheetViewModelFactory
  {
    IChartPlotTypeSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext,
        IChartFramePeriodContext chartFramePeriodContext,
        ISymbolContext symbolContext);


  }
}
