/*
 * Declares the factory for the main tools panel. Besides the chart, drawing repository, frame
 * period, JSON and symbol contexts that the drawing panel factory takes, Create also receives the
 * main-thread indicator service.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;


namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public interface IChartMainToolsPanelViewModelFactory
    {
        IChartMainToolsPanelViewModel Create(IThreadSafeChartContext threadSafeChartContext, IMainThreadIndicatorService mainThreadIndicatorService, IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext);
    }
}
