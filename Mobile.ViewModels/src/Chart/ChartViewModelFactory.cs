/*
 * Builds chart view models on the UI thread from per-chart parameters and a set of injected
 * factories and services. CreateAsyncInUiThread queues work on the UI dispatcher and returns a
 * task at once. The queued action calls CreateForUiThread, which asserts that it is running on the
 * UI thread. It then passes the parameters record's values, the stored factories and a new
 * symbol-based drawing filter into the ChartViewModel constructor. The factory keeps no per-chart
 * state, and every call builds a new view model. ChartViewModelFactoryParameters is the record
 * that carries the per-chart inputs.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Performance;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.LazyLoading;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;
using System.Threading.Tasks;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The Export attribute names the "Chart" key and the IChartViewModelFactory interface as the
    /// contract under which this class is exposed through the container attributes.
    /// </summary>
    [Export("Chart", typeof(IChartViewModelFactory))]
    public class ChartViewModelFactory : IChartViewModelFactory
    {
        /// <summary>
        /// These factories and services are set once in the constructor and passed unchanged to
        /// every ChartViewModel built here, so all charts from this factory share the same
        /// instances.
        /// </summary>
        private readonly IFactory<IChartContext, IPanelViewModel, IAutoScrollController> _autoScrollControllerFactory;
        private readonly IFactory<IChartColorsForUIThreadViewModelDisposable> _chartColorsForUIThreadViewModelFactory;
        private readonly IChartContextFactory _chartContextFactory;
        private readonly IChartModeVariableValueSourceFactory _chartModeVariableValueSourceFactory;
        private readonly IFactory<string, IChartSymbolProvider> _chartSymbolProviderFactory;
        private readonly ICurrentBarUIThreadServiceFactory _currentBarUIThreadServiceFactory;
        private readonly IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> _extraDataDownloaderFactory;
        private readonly IPanelsCollectionViewModelFactory _panelsCollectionViewModelFactory;
        private readonly IFactory<ISizeProvider> _sizeProviderFactory;
        private readonly IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> _uiChartDataSourceFactory;
        private readonly IUIThreadDataManagerFactory _uiThreadDataManagerFactory;
        /// <summary>
        /// The dispatcher is used only to move view-model construction onto the UI thread.
        /// </summary>
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IFactory<IDrawingForUIThreadFilter, IMainThreadDrawingRepository, IUIThreadDrawingRepository> _uiThreadDrawingRepositoryFactory;
        private readonly IViewPortControllerFactory _viewPortControllerFactory;

        /// <summary>
        /// The constructor only stores references and makes no null checks.
        /// </summary>
        public ChartViewModelFactory(IUIThreadDispatcher uiThreadDispatcher, 
            IFactory<IChartContext, IPanelViewModel, IAutoScrollController> autoScrollControllerFactory,
            IFactory<string, IChartSymbolProvider> chartSymbolProviderFactory, IFactory<ISizeProvider> sizeProviderFactory, IChartContextFactory chartContextFactory,
            IPanelsCollectionViewModelFactory panelsCollectionViewModelFactory, IViewPortControllerFactory viewPortControllerFactory,
            IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> uiChartDataSourceFactory, IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> extraDataDownloaderFactory, 
            IUIThreadDataManagerFactory uiThreadDataManagerFactory, ICurrentBarUIThreadServiceFactory currentBarUIThreadServiceFactory, IChartModeVariableValueSourceFactory chartModeVariableValueSourceFactory,
            IHangingTrendbarRequestsInfoProvider hangingTrendbarRequestsInfoProvider, 
            IFactory<IChartColorsForUIThreadViewModelDisposable> chartColorsForUIThreadViewModelFactory,
            IFactory<IDrawingForUIThreadFilter, IMainThreadDrawingRepository, IUIThreadDrawingRepository> uiThreadDrawingRepositoryFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _chartContextFactory = chartContextFactory;
            _panelsCollectionViewModelFactory = panelsCollectionViewModelFactory;
            _autoScrollControllerFactory = autoScrollControllerFactory;
            _chartSymbolProviderFactory = chartSymbolProviderFactory;
            _sizeProviderFactory = sizeProviderFactory;
            _uiChartDataSourceFactory = uiChartDataSourceFactory;
            _extraDataDownloaderFactory = extraDataDownloaderFactory;
            _uiThreadDataManagerFactory = uiThreadDataManagerFactory;
            _currentBarUIThreadServiceFactory = currentBarUIThreadServiceFactory;
            _chartModeVariableValueSourceFactory = chartModeVariableValueSourceFactory;
            _chartColorsForUIThreadViewModelFactory = chartColorsForUIThreadViewModelFactory;
            _uiThreadDrawingRepositoryFactory = uiThreadDrawingRepositoryFactory;
            _viewPortControllerFactory = viewPortControllerFactory;
        }

        /// <summary>
        /// The returned task completes only when the dispatched action runs, and it ends either
        /// with the view model or with the exception thrown while building it.
        /// </summary>
        public Task<IChartViewModel> CreateAsyncInUiThread(ChartViewModelFactoryParameters chartViewModelFactoryParameters)
        {
            // The TaskCompletionSource turns the dispatcher callback into an awaitable task. It is
            // created without RunContinuationsAsynchronously, so awaiting code may resume
            // synchronously on the UI thread inside SetResult.
            var taskCompletionSource = new TaskCompletionSource<IChartViewModel>();

            // The work is queued at normal priority with no cancellation token, so a caller cannot
            // withdraw it once it is queued.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                // The trace span covers both construction and the completion of the task.
                using (SystemTrace.Measure("Resolve ChartViewModel"))
                {
                    // If this throws, the exception is passed to the returned task so callers
                    // awaiting it see the exception.
                    try
                    {
                        var chartViewModel = CreateForUiThread(chartViewModelFactoryParameters);
                        taskCompletionSource.SetResult(chartViewModel);
                    }
                    catch (System.Exception exception)
                    {
                        taskCompletionSource.SetException(exception);
                    }
                }
            }, DispatcherPriority.Normal, PublicCancellationToken.None);

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// The caller must be on the UI thread, and the assertion enforces this precondition.
        /// </summary>
        private IChartViewModel CreateForUiThread(ChartViewModelFactoryParameters chartViewModelFactoryParameters)
        {
            ThreadAssert.IsUI();

            // Per-chart values come from the parameters record and shared services come from the
            // fields. The drawing filter gets a lambda that reads SymbolName from the record each
            // time the filter invokes it.
            return new ChartViewModel(chartViewModelFactoryParameters.SymbolName, chartViewModelFactoryParameters.PositionId, 
                chartViewModelFactoryParameters.ScaleToFitMode,
                chartViewModelFactoryParameters.PendingOrdersVisibilityMode, chartViewModelFactoryParameters.ChartSize, chartViewModelFactoryParameters.ThreadSafeChartContext,
                chartViewModelFactoryParameters.MainThreadIndicatorService, chartViewModelFactoryParameters.MainThreadDrawingRepository,
                chartViewModelFactoryParameters.ChartFramePeriodContext, chartViewModelFactoryParameters.ChartJsonContext,
                _chartContextFactory, _panelsCollectionViewModelFactory, _viewPortControllerFactory, _sizeProviderFactory, _extraDataDownloaderFactory,
                _uiChartDataSourceFactory, _chartSymbolProviderFactory, _autoScrollControllerFactory, _uiThreadDataManagerFactory,
                _currentBarUIThreadServiceFactory, _chartModeVariableValueSourceFactory,
                new DrawingForUIThreadFilter(() => chartViewModelFactoryParameters.SymbolName),
                _uiThreadDrawingRepositoryFactory, _chartColorsForUIThreadViewModelFactory);
        }
    }

    /// <summary>
    /// This positional record bundles the ten per-chart inputs. Its compiler-generated value
    /// equality compares all ten members, and reference-type members such as the contexts and
    /// services are compared with their own Equals.
    /// </summary>
    public record ChartViewModelFactoryParameters(
        IThreadSafeChartContext ThreadSafeChartContext,
        string SymbolName,
        long? PositionId,
        PendingOrdersVisibilityMode PendingOrdersVisibilityMode,
        ChartSize ChartSize,
        ScaleToFitMode ScaleToFitMode,
        IMainThreadIndicatorService MainThreadIndicatorService,
        IMainThreadDrawingRepository MainThreadDrawingRepository,
        IChartFramePeriodContext ChartFramePeriodContext,
        IChartJsonContext ChartJsonContext);
}
