/*
 * Creates the shared thread-safe chart context from its initial values: the sheet kind, which may
 * be null, the tools panel, a position or order, the plot type, the option, and the options and
 * main-panel JSON.
 */
using Core.Container.Dependency;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IThreadSafeChartContextFactory
    {
        IThreadSafeChartContext Create(
            ChartSheetKind? chartSheetKind,
            SelectedToolsPanel selectedToolsPanel,
            IDomainObjectWithId positionOrOrder,
            ChartPlotType chartPlotType,
            ChartOption chartOption,
            ChartOptionsJson chartOptionsJson,
            ChartPanelJson mainPanelJson);
    }
}
