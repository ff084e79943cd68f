/*
 * Builds and runs one chart on the UI thread. The constructor creates per-chart pieces (a data
 * manager seeded with the current frame period, the data source, view port, zoom parameters,
 * date-time transformation, drawing repository and colors) and hands them to the chart context
 * factory. It then builds the panels, view-port controller and auto-scroll controller from that
 * context. Data for the symbol and period loads once the data source is ready and reloads when the
 * frame period context signals a change on the UI thread. View-port and zoom changes rebuild the
 * date-time transformation, and tools-panel selection switches the chart mode.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Collections;
using Core.Tools.Performance;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Drawings;
using Mobile.Domain.TrendBars.ExtrapolationBars;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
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

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Every member assumes the UI thread; the constructor, OnErrorUpdated, OpenChartIfNeeded and
    /// Dispose also assert it explicitly.
    /// </summary>
    [UIThreadZone]
    public class ChartViewModel : ViewModel, IChartViewModel, IZoomParametersChangedListener
    {
        [NotNull]
        private readonly IAutoScrollController _autoScrollController;

        [NotNull]
        private readonly IChartColorsForUIThreadViewModelDisposable _chartColorsForUIThreadViewModel;

        [NotNull]
        private readonly IChartFramePeriodContext _chartFramePeriodContext;

        [NotNull]
        private readonly IChartSymbolProvider _chartSymbolProvider;

        [NotNull]
        private readonly ICurrentBarUIThreadService _currentBarUIThreadService;

        [NotNull]
        private readonly IMobileExtraDataDownloader _mobileExtraDataDownloader;

        /// <summary>
        /// This is the symbol the chart was opened for; it goes to the symbol provider and the
        /// chart context and is used by every Load call.
        /// </summary>
        [NotNull]
        private readonly string _symbolName;

        [NotNull]
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        [NotNull]
        private readonly IMobileUIThreadChartDataSource _uiChartDataSource;

        [NotNull]
        private readonly IUIThreadDrawingRepository _uiThreadDrawingRepository;

        [NotNull]
        private readonly IViewPortController _viewPortController;

        /// <summary>
        /// Set after the first Load, so OpenChartIfNeeded loads at most once; every later load
        /// comes from OnChartFramePeriodChanged.
        /// </summary>
        private bool _chartWasOpen;

        /// <summary>
        /// Backing field for HasInvalidDataError; SetProperty raises the change notification when
        /// the value changes.
        /// </summary>
        private bool _hasInvalidDataError;

#pragma warning disable CA1506
        /// <summary>
        /// Construction order matters. ChartContext must exist before the downloader, the panels,
        /// the current-bar service initialisation and the controllers that take it, and the main
        /// panel must exist before the view-port and auto-scroll controllers. Most handlers are
        /// attached after those objects exist, followed by one direct OpenChartIfNeeded call.
        /// </summary>
        public ChartViewModel(
#pragma warning restore CA1506
            [NotNull] string symbolName,
            long? positionId,
            ScaleToFitMode scaleToFitMode,
            PendingOrdersVisibilityMode pendingOrdersVisibilityMode,
            ChartSize chartSize,
            [NotNull] IThreadSafeChartContext threadSafeChartContext,
            [NotNull] IMainThreadIndicatorService mainThreadIndicatorService,
            [NotNull] IMainThreadDrawingRepository mainThreadDrawingRepository,
            [NotNull] IChartFramePeriodContext chartFramePeriodContext,
            [NotNull] IChartJsonContext chartJsonContext,
            [NotNull] IChartContextFactory chartContextFactory,
            [NotNull] IPanelsCollectionViewModelFactory panelsCollectionViewModelFactory,
            [NotNull] IViewPortControllerFactory viewPortControllerFactory,
            [NotNull] IFactory<ISizeProvider> sizeProviderFactory,
            [NotNull] IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> mobileExtraDataDownloaderFactory,
            [NotNull] IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> uiChartDataSourceFactory,
            [NotNull] IFactory<string, IChartSymbolProvider> chartSymbolProviderFactory,
            [NotNull] IFactory<IChartContext, IPanelViewModel, IAutoScrollController> autoScrollControllerFactory,
            [NotNull] IUIThreadDataManagerFactory uiThreadDataManagerFactory,
            [NotNull] ICurrentBarUIThreadServiceFactory currentBarUIThreadServiceFactory,
            [NotNull] IChartModeVariableValueSourceFactory chartModeVariableValueSourceFactory,
            [NotNull] IDrawingForUIThreadFilter drawingForUIThreadFilter,
            [NotNull] IFactory<IDrawingForUIThreadFilter, IMainThreadDrawingRepository, IUIThreadDrawingRepository> uiThreadDrawingRepositoryFactory,
            [NotNull] IFactory<IChartColorsForUIThreadViewModelDisposable> chartColorsForUIThreadViewModelFactory
        )
        {
            ThreadAssert.IsUI();

            _chartFramePeriodContext = chartFramePeriodContext;
            _symbolName = symbolName;
            _threadSafeChartContext = threadSafeChartContext;

            SizeProvider = sizeProviderFactory.Create();

            _chartSymbolProvider = chartSymbolProviderFactory.Create(_symbolName);
            _currentBarUIThreadService = currentBarUIThreadServiceFactory.Create();

            var viewPort = new ViewPort();

            IUIThreadDataManager dataManager = uiThreadDataManagerFactory.Create();
            // Seeds the data manager with the period current at construction; later periods reach
            // loading only through Load calls in OnChartFramePeriodChanged.
            dataManager.ChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            _uiChartDataSource = uiChartDataSourceFactory.Create(dataManager);

            IVariableValueSource<ChartMode> modeValueSource = chartModeVariableValueSourceFactory.Create();

            IBarsExtrapolationService barsExtrapolationService = ExtrapolationBarsFactory.CreateAverageOld(dataManager);

            var dateTimeCalculationService = new DateTimeCalculationService(dataManager, barsExtrapolationService);

            var zoomParameters = new ZoomParameters(10, 5, 1);

            // The initial transformation passes MaxVisibleIndex both as the visible index and as
            // the last argument. RecalculateDateTimeTransformation later replaces it with one
            // whose last argument is EndOfAvailableDataIndex.
            var dateTimeTransformation = new DateTimeTransformation(viewPort.XCoordinate, viewPort.MaxVisibleIndex, zoomParameters, viewPort.MaxVisibleIndex);

            _chartColorsForUIThreadViewModel = chartColorsForUIThreadViewModelFactory.Create();

            _uiThreadDrawingRepository = uiThreadDrawingRepositoryFactory.Create(drawingForUIThreadFilter, mainThreadDrawingRepository);

            // Most arguments were created above for this chart only. The thread-safe context,
            // main-thread drawing repository, indicator service, frame period context and JSON
            // context come from the caller.
            ChartContext = chartContextFactory.CreateForUIThread(_symbolName,
                                                                 positionId,
                                                                 chartSize,
                                                                 _threadSafeChartContext,
                                                                 scaleToFitMode,
                                                                 pendingOrdersVisibilityMode,
                                                                 dataManager,
                                                                 viewPort,
                                                                 _chartSymbolProvider,
                                                                 _uiChartDataSource,
                                                                 dateTimeCalculationService,
                                                                 _currentBarUIThreadService,
                                                                 modeValueSource,
                                                                 zoomParameters,
                                                                 dateTimeTransformation,
                                                                 _uiThreadDrawingRepository,
                                                                 _chartColorsForUIThreadViewModel,
                                                                 chartJsonContext.UIThreadIndicatorService,
                                                                 mainThreadDrawingRepository,
                                                                 chartFramePeriodContext,
                                                                 chartJsonContext);

            // The downloader takes ChartContext.ViewPort, so it can only be created after the
            // context exists.
            _mobileExtraDataDownloader = mobileExtraDataDownloaderFactory.Create(ChartContext.ViewPort, _uiChartDataSource);

            // Registers this view model as the IZoomParametersChangedListener, so
            // OnZoomParametersChanged rebuilds the transformation; Dispose removes the
            // registration.
            ChartContext.ZoomParametersChangedEvent.AddListener(this, true);

            ChartContext.ViewPort.Changed += OnViewPortChanged;

            PanelsCollectionViewModel = panelsCollectionViewModelFactory.CreateForUiThread(ChartContext, mainThreadIndicatorService);

            // The service was created before the context and passed into it, so it is initialised
            // with the context in a second step here.
            _currentBarUIThreadService.Initialize(ChartContext);

            PanelsCollectionViewModel.PositionChangeRequested += OnPositionChangedRequested;

            _viewPortController = viewPortControllerFactory.Create(ChartContext, viewPort, PanelsCollectionViewModel.MainPanelViewModel);

            _autoScrollController = autoScrollControllerFactory.Create(ChartContext, PanelsCollectionViewModel.MainPanelViewModel);

            _chartFramePeriodContext.UpdatedInUIThread += OnChartFramePeriodChanged;

            _uiChartDataSource.IsReadyChanged += OpenChartIfNeeded;

            ColorsViewModel = ChartContext.ColorsViewModel;

            _threadSafeChartContext.SelectedToolsPanelContext.DidChangeValueInUIThread += OnSelectedToolsPanelContextChanged;

            _uiChartDataSource.ErrorUpdated += OnErrorUpdated;

            // Covers a data source that is already ready at construction; otherwise the
            // IsReadyChanged handler attached above performs the first load.
            OpenChartIfNeeded();
        }

        public ChartFramePeriod ChartFramePeriod => _chartFramePeriodContext.ChartFramePeriod;

        public bool HasInvalidDataError
        {
            get => _hasInvalidDataError;
            private set => SetProperty(ref _hasInvalidDataError, value);
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        /// <summary>
        /// Constant true, because all setup happens in the constructor.
        /// </summary>
        public bool Initialized => true;

        public IPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        public ISizeProvider SizeProvider { get; }

        public IChartContext ChartContext { get; }

        public void OnZoomParametersChanged()
        {
            RecalculateDateTimeTransformation();
        }

        private void OnErrorUpdated()
        {
            ThreadAssert.IsUI();

            // Only ChartSourceErrorType.InvalidData sets the flag; any other value of Error resets
            // it to false.
            HasInvalidDataError = _uiChartDataSource.Error == ChartSourceErrorType.InvalidData;
        }

        private void OpenChartIfNeeded()
        {
            ThreadAssert.IsUI();

            // If IsReadyChanged fires again after the first load, this guard makes the call a
            // no-op.
            if (_chartWasOpen)
            {
                return;
            }

            // When the source is not ready yet, the method returns without setting the flag, so a
            // later IsReadyChanged call can still perform the first load.
            if (_uiChartDataSource.IsReady == false)
            {
                return;
            }

            _uiChartDataSource.Load(_symbolName, ChartFramePeriod);

            _chartWasOpen = true;
        }

        private void OnPositionChangedRequested(ChartXCoordinateChangeArgs args)
        {
            // Forwards the panel's requested position and coercion mode to the view-port
            // controller unchanged.
            _viewPortController.UpdatePosition(args.XCoordinate, args.CoercionMode);
        }

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            // The payload is not used; the transformation is rebuilt from the current view port
            // and zoom parameters instead.
            RecalculateDateTimeTransformation();
        }

        private void OnSelectedToolsPanelContextChanged(SelectedToolsPanel oldValue, SelectedToolsPanel newValue)
        {
            // Selecting Crosshair always switches to crosshair mode, and going from Crosshair to
            // None restores DragOrZoom. Moving from Crosshair to any other panel, or any other
            // transition, leaves the mode unchanged.
            if (newValue == SelectedToolsPanel.Crosshair)
            {
                ChartContext.Mode.SetValue(ChartMode.Crosshair);
            }

            if (oldValue == SelectedToolsPanel.Crosshair && newValue == SelectedToolsPanel.None)
            {
                ChartContext.Mode.SetValue(ChartMode.DragOrZoom);
            }
        }

        private void OnChartFramePeriodChanged()
        {
            // The frame period context updates its field before posting this UI-thread event, so
            // both the notification and the Load call see the new period.
            RaisePropertyChanged(nameof(ChartFramePeriod));
            _uiChartDataSource.Load(_symbolName, ChartFramePeriod);
        }

        private void RecalculateDateTimeTransformation()
        {
            // The whole transformation object is replaced inside a SystemTrace measurement scope
            // that closes when the using block ends.
            using (SystemTrace.Measure())
            {
                ChartContext.DateTimeTransformation = CalculateDateTimeTransformation();
            }
        }

        [NotNull]
        private DateTimeTransformation CalculateDateTimeTransformation()
        {
            IViewPort viewPort = ChartContext.ViewPort;
            int maxVisibleIndex = viewPort.MaxVisibleIndex;
            IZoomParameters zoomParameters = ChartContext.ZoomParameters;
            // Unlike the constructor's initial transformation, the last argument here is
            // EndOfAvailableDataIndex, read together with the position and max visible index from
            // the current view port.
            return new DateTimeTransformation(viewPort.XCoordinate, maxVisibleIndex, zoomParameters, viewPort.EndOfAvailableDataIndex);
        }

        /// <summary>
        /// Every handler is detached before anything is disposed, so events raised during disposal
        /// no longer reach this view model. After that, the panels, controllers, symbol provider,
        /// data source, downloader, current-bar service, colors and drawing repository are
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsUI();

            ChartContext.ZoomParametersChangedEvent.RemoveListener(this);

            _threadSafeChartContext.SelectedToolsPanelContext.DidChangeValueInUIThread -= OnSelectedToolsPanelContextChanged;

            ChartContext.ViewPort.Changed -= OnViewPortChanged;

            _chartFramePeriodContext.UpdatedInUIThread -= OnChartFramePeriodChanged;

            _uiChartDataSource.IsReadyChanged -= OpenChartIfNeeded;

            PanelsCollectionViewModel.PositionChangeRequested -= OnPositionChangedRequested;

            _uiChartDataSource.ErrorUpdated -= OnErrorUpdated;

            PanelsCollectionViewModel.Dispose();

            _viewPortController.Dispose();

            _chartSymbolProvider.Dispose();

            _autoScrollController.Dispose();

            _uiChartDataSource.Dispose();

            _mobileExtraDataDownloader.Dispose();

            _currentBarUIThreadService.Dispose();

            _chartColorsForUIThreadViewModel.Dispose();

            _uiThreadDrawingRepository.Dispose();
        }
    }
}
