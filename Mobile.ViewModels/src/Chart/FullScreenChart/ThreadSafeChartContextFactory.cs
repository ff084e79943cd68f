/*
 * Creates chart contexts from a single instance that captures the main-thread and UI-thread
 * dispatchers once and hands them to every new ThreadSafeChartContext. Callers supply only the
 * chart state, and each call returns a new, independent context.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Exported as a singleton, so every consumer shares this factory and the same two dispatchers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IThreadSafeChartContextFactory))]
    public sealed class ThreadSafeChartContextFactory : IThreadSafeChartContextFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ThreadSafeChartContextFactory(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        #region Implementation of IThreadSafeChartContextFactory

        /// <summary>
        /// Forwards the arguments in constructor order and adds the stored dispatchers; nothing is
        /// validated here.
        /// </summary>
        public IThreadSafeChartContext Create(ChartSheetKind? chartSheetKind, SelectedToolsPanel selectedToolsPanel, IDomainObjectWithId? positionOrOrder, ChartPlotType chartPlotType, ChartOption chartOption, ChartOptionsJson chartOptionsJson, ChartPanelJson mainPanelJson)
        {
            return new ThreadSafeChartContext(chartSheetKind, selectedToolsPanel, positionOrOrder, chartPlotType, chartOption, chartOptionsJson, mainPanelJson, _mainThreadDispatcher, _uiThreadDispatcher);
        }

        #endregion
    }
}
