/*
 * Builds ChartJsonContext objects for a chart name, its JSON document and optional metadata. The
 * constructor receives the persistence service, the frame-period and plot-type converters, a UI
 * thread dispatcher and several factories for message dispatchers, indicator services, drawing
 * repositories and frame-period contexts, and keeps them. Create passes those same kept instances
 * to every context it builds, so all contexts share these services and differ only in name, JSON
 * and metadata.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.Container;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.ChartDispatcher;
using Mobile.Infrastructure.Chart.Settings;


namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// Exported as IChartJsonContextFactory, which is the interface ChartRepository depends on.
    /// </summary>
    [ExportTo(typeof(IChartJsonContextFactory))]
    public class ChartJsonContextFactory : IChartJsonContextFactory
    {
        readonly IChartsPersistenceService _chartsPersistenceService;
        readonly IFramePeriodJsonConverter _framePeriodJsonConverter;
        readonly IChartPlotTypeJsonConverter _chartPlotTypeJsonConverter;
        readonly IFactory<IChartMessageDispatcher> _chartMessageDispatcherFactory;
        /// <summary>
        /// Takes a context and a dispatcher and yields a main-thread indicator service; it is
        /// handed on untouched, so the context decides when to call it.
        /// </summary>
        readonly IFactory<IChartJsonContext, IChartMessageDispatcher, IMainThreadIndicatorService> _mainThreadIndicatorServiceFactory;
        readonly IFactory<IChartMessageDispatcher, IUIThreadIndicatorService> _uiThreadIndicatorServiceFactory;
        readonly IFactory<IChartJsonContext, IMainThreadDrawingRepository> _mainThreadDrawingRepositoryFactory;
        readonly IUIThreadDispatcher _uiThreadDispatcher;
        readonly IFactory<IChartJsonContext, IChartFramePeriodContext> _chartFramePeriodContextFactory;

        public ChartJsonContextFactory(IChartsPersistenceService chartsPersistenceService,
            IFramePeriodJsonConverter framePeriodJsonConverter,
            IChartPlotTypeJsonConverter chartPlotTypeJsonConverter,
            IFactory<IChartMessageDispatcher> chartMessageDispatcherFactory,
            IFactory<IChartJsonContext, IChartMessageDispatcher, IMainThreadIndicatorService> mainThreadIndicatorServiceFactory,
            IFactory<IChartMessageDispatcher, IUIThreadIndicatorService> uiThreadIndicatorServiceFactory,
            IFactory<IChartJsonContext, IMainThreadDrawingRepository> mainThreadDrawingRepositoryFactory,
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<IChartJsonContext, IChartFramePeriodContext> chartFramePeriodContextFactory)
        {
            _chartsPersistenceService = chartsPersistenceService;
            _framePeriodJsonConverter = framePeriodJsonConverter;
            _chartPlotTypeJsonConverter = chartPlotTypeJsonConverter;
            _chartMessageDispatcherFactory = chartMessageDispatcherFactory;
            _mainThreadIndicatorServiceFactory = mainThreadIndicatorServiceFactory;
            _uiThreadIndicatorServiceFactory = uiThreadIndicatorServiceFactory;
            _mainThreadDrawingRepositoryFactory = mainThreadDrawingRepositoryFactory;
            _uiThreadDispatcher = uiThreadDispatcher;
            _chartFramePeriodContextFactory = chartFramePeriodContextFactory;
        }

        /// <summary>
        /// Nothing is cached, so two calls with the same name give two independent contexts.
        /// metadata may be null: ChartRepository passes null for the user's local chart and for
        /// charts rebuilt from local storage.
        /// </summary>
        public IChartJsonContext Create(string chartName, ChartJson chartJson, IChartMetadata metadata) => new ChartJsonContext(chartName, chartJson, metadata, _chartsPersistenceService, _framePeriodJsonConverter, _chartPlotTypeJsonConverter, _chartMessageDispatcherFactory, _mainThreadIndicatorServiceFactory, _uiThreadIndicatorServiceFactory, _mainThreadDrawingRepositoryFactory, _uiThreadDispatcher, _chartFramePeriodContextFactory);
    }
}
