/*
 * Builds the per-chart context used on the UI thread. The container creates one instance of this
 * class, and its constructor resolves a single drawing synchronization service from the injected
 * factory and keeps the user time offset service. CreateForUIThread first asserts that it runs on
 * the UI thread. It then passes the caller's arguments straight into ChartContext, adding a new
 * CrosshairToolModel, a new DateTimeTransformationCalculator and the stored synchronization
 * service. The factory's parameter order differs from ChartContext's (threadSafeChartContext comes
 * fourth here but later in the constructor), so reordering either list needs each positional
 * argument rechecked.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Drawings;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.TrendBars.ExtrapolationBars;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Single shared instance, so whatever it builds in its constructor is shared by every chart
    /// context it creates.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Chart", typeof(IChartContextFactory))]
    public sealed class ChartContextFactory : IChartContextFactory
    {
        /// <summary>
        /// Its only use is building each context's DateTimeTransformationCalculator, where it is
        /// paired with that call's date-time calculation service.
        /// </summary>
        private readonly IUserTimeOffsetService _obsoleteUserTimeService;
        /// <summary>
        /// Holds the synchronization service instance produced once by the injected factory, not
        /// the factory. Every CreateForUIThread call passes this same object into its ChartContext.
        /// </summary>
        private readonly IUIThreadDrawingSynchronizationService _uiThreadDrawingSynchronizationServiceFactory;

        /// <summary>
        /// The container supplies both arguments when it first resolves this single instance, so
        /// the injected factory's Create runs here, before any chart context is built.
        /// </summary>
        public ChartContextFactory(
            IUserTimeOffsetService obsoleteUserTimeService,
            IFactory<IUIThreadDrawingSynchronizationService> uiThreadDrawingSynchronizationServiceFactory)
        {
            // Stored unchanged and handed to every new DateTimeTransformationCalculator, so all
            // calculators from this factory share one time offset service, while each keeps its
            // own calculation service.
            _obsoleteUserTimeService = obsoleteUserTimeService;
            // Create is called once here, so every chart context from this factory receives the
            // same synchronization service instance.
            _uiThreadDrawingSynchronizationServiceFactory = uiThreadDrawingSynchronizationServiceFactory.Create();
        }

        /// <summary>
        /// initialDateTimeTransformation must not be null, because the context's
        /// DateTimeTransformation setter calls Equals on the stored value.
        /// </summary>
        public IChartContext CreateForUIThread(
            string symbolName,
            long? positionId,
            ChartSize chartSize,
            IThreadSafeChartContext threadSafeChartContext,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibility,
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IViewPort viewPort,
            IChartSymbolProvider chartSymbolProvider,
            IMobileUIThreadChartDataSource uiThreadChartDataSource,
            IDateTimeCalculationService dateTimeCalculationService,
            ICurrentBarUIThreadService currentBarUIThreadService,
            IVariableValueSource<ChartMode> chartModeVariableValueSource,
            IZoomParameters zoomParameters,
            DateTimeTransformation initialDateTimeTransformation,
            IUIThreadDrawingRepository uiThreadDrawingRepository,
            IChartColorsForUIThreadViewModel chartColorsForUIThreadViewModel,
            IUIThreadIndicatorService uiThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // Chart contexts are built on the UI thread only.
            ThreadAssert.IsUI();
            // Each context gets its own new CrosshairToolModel and
            // DateTimeTransformationCalculator, while the synchronization service is the shared
            // one.
            return new ChartContext(
                symbolName,
                positionId,
                chartSize,
                scaleToFitMode,
                pendingOrdersVisibility,
                uiThreadDataManager,
                viewPort,
                new CrosshairToolModel(),
                chartSymbolProvider,
                uiThreadChartDataSource,
                dateTimeCalculationService,
                currentBarUIThreadService,
                chartModeVariableValueSource,
                zoomParameters,
                initialDateTimeTransformation,
                threadSafeChartContext,
                new DateTimeTransformationCalculator(dateTimeCalculationService, _obsoleteUserTimeService),
                _uiThreadDrawingSynchronizationServiceFactory,
                uiThreadDrawingRepository,
                chartColorsForUIThreadViewModel,
                uiThreadIndicatorService,
                mainThreadDrawingRepository,
                chartFramePeriodContext,
                chartJsonContext);
        }
    }
}
