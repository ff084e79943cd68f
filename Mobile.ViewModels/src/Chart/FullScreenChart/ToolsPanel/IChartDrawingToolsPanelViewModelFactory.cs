/*
 * Declares the factory for the drawing tools panel. Create takes the chart, drawing repository,
 * frame period and JSON contexts plus a symbol context, which the details sheet factory does not
 * take.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartDrawingToolsPanelViewModelFactory
    {
        IChartDrawingToolsPanelViewModel Create(IThreadSafeChartContext threadSafeChartContext, IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext);
    }
}
