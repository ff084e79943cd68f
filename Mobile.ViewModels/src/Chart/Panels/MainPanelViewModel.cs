/*
 * Builds the chart's main price panel on top of PanelViewModel. The constructor creates its child
 * view models from injected factories: bid and ask lines, trade scrollables, analyst targets,
 * Ichimoku clouds, loading status, warnings and the symbol selector. Dispose releases them again.
 * UI-thread events from the chart context drive its state: tick-volume option and frame-period
 * changes recompute ShowTickVolume, plot-type changes refit the vertical scale, and main-panel
 * height changes are read back into HeightPercentageFromStorage. Scale fitting is delegated to a
 * calculation service built for this chart context, and each new Y transformation publishes its
 * pixel price to the thread-safe context.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Symbols;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.SpotPrices;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;
using static Core.Tools.Performance.SystemTrace;

namespace Mobile.ViewModels.Chart.Panels;

/// <summary>
/// Panel holding price lines, trade markers, analyst targets, Ichimoku clouds and tick volume, and
/// fitting its vertical scale to them.
/// </summary>
public sealed class MainPanelViewModel : PanelViewModel, IMainPanelViewModel
{
    /// <summary>
    /// Consulted on each IsPhone read; the app mode is not cached here.
    /// </summary>
    private readonly IDeviceInfoProvider _deviceInfoProvider;
    /// <summary>
    /// The dispatcher and the main-thread indicator service are used only by
    /// InternalSetHeightPercentage.
    /// </summary>
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
    /// <summary>
    /// Created per chart context in the constructor and owned by this panel, which disposes it in
    /// Dispose.
    /// </summary>
    private readonly IMainPanelYTransformationCalculationService _yTransformationCalculationService;

    /// <summary>
    /// Starts false, so the first SetShowTickVolume call from the constructor raises
    /// PropertyChanged only when the computed result is true.
    /// </summary>
    private bool _showTickVolume;

    /// <summary>
    /// The body reads PanelContext, SizeProvider-related state and
    /// UIThreadIndicatorInstanceRepository from the base, so child view models are created only
    /// after the base constructor has run. The main-panel title factory is wrapped in
    /// TitleCollectionFactory and the scale-precision factory is adapted to a delegate to fit the
    /// base's parameter shapes.
    /// </summary>
    public MainPanelViewModel(IChartContext chartContext,
                              IDimensions dimensions,
                              IPanelContextFactory panelContextFactory,
                              IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
                              IFactory<IUIThreadReadOnlyDataManager, IChartLoadingStatusViewModel> chartLoadingStatusViewModelFactory,
                              IFactory<IChartContext, IMainPanelYTransformationCalculationService> yTransformationCalculationServiceFactory,
                              IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
                              IFactory<ISizeProvider> sizeProviderFactory,
                              ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
                              ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
                              IMainPanelTitleCollectionViewModelFactory mainPanelTitleCollectionViewModelFactory,
                              IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
                              ISpotPriceLineViewModelsFactory spotPriceLineViewModelsFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository, ICloudsOfIchimokusViewModel> ichimokusCollectionViewModelFactory,
                              IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IMainPanelScalePrecisionValueSource> mainPanelScalePrecisionValueSourceFactory,
                              IFactory<IPanelContext, IUIThreadChartPriceScrollableCollectionViewModel> uiThreadPositionCollectionViewModelFactory,
                              IFactory<IPanelViewModel, IScrollToDefaultPositionViewModel> scrollToDefaultPositionViewModelFactory,
                              IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
                              IFactory<IPanelContext, IUIThreadTradingCentralTargetViewModel> uiThreadTargetViewModelFactory,
                              IFactory<IPanelContext, IUIThreadBbspTargetViewModel> uiThreadBbspTargetViewModelFactory,
                              IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
                              IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> uiThreadChartHangingRequestsWarningsViewModelFactory,
                              IMainThreadIndicatorService mainThreadIndicatorService,
                              IMainThreadDispatcher mainThreadDispatcher,
                              IChartSymbolSelectorViewModelFactory chartSymbolSelectorViewModelFactory,
                              IDeviceInfoProvider deviceInfoProvider)
        : base(chartContext, dimensions, panelContextFactory, plotTypeViewModelFactory, sizeProviderFactory, chartOptionsViewModelFactory,
               crosshairPanelViewModelFactory, crosshairToolPanelViewModelFactory, new TitleCollectionFactory(mainPanelTitleCollectionViewModelFactory),
               chartContextViewModelFactory, uiThreadIndicatorInstanceRepositoryFactory, indicatorLineCollectionViewModelFactory,
               (repository, context) => mainPanelScalePrecisionValueSourceFactory.Create(repository, context),
               priceDistanceFormatterFactory.CreateFromDigitsInfo(chartContext.SymbolWrapper), priceDistanceFormatterFactory,
               isPeriodSeparatorsVisibleViewModelFactory)
    {
        // These two services are kept only for InternalSetHeightPercentage; they are not disposed
        // here.
        _mainThreadIndicatorService = mainThreadIndicatorService;
        _mainThreadDispatcher = mainThreadDispatcher;
        _deviceInfoProvider = deviceInfoProvider;
        // Created before any handler is attached, so every ScaleToFit reached from a plot-type
        // event finds the service present.
        _yTransformationCalculationService = yTransformationCalculationServiceFactory.Create(chartContext);
        LoadingStatusViewModel = chartLoadingStatusViewModelFactory.Create(chartContext.UIThreadDataManager);
        // Bid and ask lines come from the same factory call and differ only by SpotPriceType; both
        // share this panel's context.
        BidLineViewModelWrapper = spotPriceLineViewModelsFactory.CreateSpotPriceLineViewModel(SpotPriceType.Bid, PanelContext);
        AskLineViewModelWrapper = spotPriceLineViewModelsFactory.CreateSpotPriceLineViewModel(SpotPriceType.Ask, PanelContext);
        ChartPriceScrollables = uiThreadPositionCollectionViewModelFactory.Create(PanelContext);
        TradingCentralTarget = uiThreadTargetViewModelFactory.Create(PanelContext);
        BbspTarget = uiThreadBbspTargetViewModelFactory.Create(PanelContext);
        // Clouds are built from the same indicator repository the base uses for indicator lines
        // and titles.
        CloudsOfIchimokusViewModel = ichimokusCollectionViewModelFactory.Create(UIThreadIndicatorInstanceRepository);
        // The scroll-to-default view model receives this panel itself as its IPanelViewModel.
        ScrollToDefaultPositionViewModel = scrollToDefaultPositionViewModelFactory.Create(this);
        UIThreadChartHangingRequestsWarningsViewModel = uiThreadChartHangingRequestsWarningsViewModelFactory.Create(chartContext);
        SymbolSelectorViewModel = chartSymbolSelectorViewModelFactory.Create(chartContext);

        // Every subscription below is removed in Dispose.
        ChartContext.ThreadSafeChartContext.ChartTickVolumeOptionContext.ChangedInUiThread += SetShowTickVolume;
        // Period changes re-run the same check as option changes, because the result depends on
        // both the option and the period type.
        ChartContext.ChartFramePeriodContext.UpdatedInUIThread += SetShowTickVolume;
        ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread += OnTrendBarPlotTypeChanged;
        ChartContext.UIThreadIndicatorService.MainPanelHeightPercentageChanged += UpdateHeightPercentage;
        // The handlers above fire only on later changes, so these direct calls set the initial
        // flag and height from the current option, period and stored percentage.
        SetShowTickVolume();
        UpdateHeightPercentage();
    }

    /// <summary>
    /// The main panel's titles come from their own factory; the base takes them through the short
    /// factory contract.
    /// </summary>
    private sealed class TitleCollectionFactory : IPanelTitleCollectionViewModelShortFactory
    {
        private readonly IMainPanelTitleCollectionViewModelFactory _factory;

        public TitleCollectionFactory(IMainPanelTitleCollectionViewModelFactory factory) => _factory = factory;

        /// <summary>
        /// Forwards both arguments unchanged to the main-panel factory.
        /// </summary>
        public IPanelTitleCollectionViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository) =>
            _factory.Create(panelContext, uiThreadIndicatorInstanceRepository);
    }

    public IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }

    public IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; }

    public IChartSymbolSelectorViewModel SymbolSelectorViewModel { get; }

    /// <summary>
    /// Computed on each read; this class raises no change notification for it when ChartSize
    /// changes.
    /// </summary>
    public bool IsSymbolSelectorVisible => ChartContext.ChartSize == ChartSize.FullScreen;

    public IUIThreadChartPriceScrollableCollectionViewModel ChartPriceScrollables { get; }

    public IUIThreadTradingCentralTargetViewModel TradingCentralTarget { get; }

    public IUIThreadBbspTargetViewModel BbspTarget { get; }

    public ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }

    public bool ShowTickVolume
    {
        get => _showTickVolume;

        private set
        {
            // Skips raising PropertyChanged when nothing changed, so repeated option or period
            // events cost no re-render.
            if (_showTickVolume == value)
            {
                return;
            }

            _showTickVolume = value;
            RaisePropertyChanged(nameof(ShowTickVolume));
        }
    }

    /// <summary>
    /// Recomputed on each read from the device's current app mode.
    /// </summary>
    public bool IsPhone => _deviceInfoProvider.AppMode == AppMode.Phone;

    public override IYTransformation GetYTransformationForScaleToFit()
    {
        // Measure from SystemTrace opens a trace scope that the using block closes when the result
        // is returned.
        using (Measure())
        {
            // Height is read at call time, so a fit after a resize uses the new size.
            var height = SizeProvider.HeightInPixels;
            // The calculation service fits the vertical scale to the current pixel height of the
            // panel.
            return _yTransformationCalculationService.Calculate(this, height);
        }
    }

    public IChartLoadingStatusViewModel LoadingStatusViewModel { get; }

    public ISpotPriceLineViewModelWrapper BidLineViewModelWrapper { get; }

    public ISpotPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

    public override void OnYTransformationChanged()
    {
        // Publishes the new pixel price to the thread-safe context before the base handler runs,
        // so listeners notified by the base already read the updated value.
        ChartContext.ThreadSafeChartContext.MainPanelPixelPriceContext.SetValue(PanelContext.YTransformation.PixelPrice);
        // The base handler runs last, after the pixel price is already set.
        base.OnYTransformationChanged();
    }

    /// <summary>
    /// While drawings are being dragged or placed the scale stays fixed, so a drawing does not move
    /// under the finger.
    /// </summary>
    protected override bool IsNeedToScale() => ChartContext.Mode.Value switch
    {
        ChartMode.DragDrawings or ChartMode.PlaceDrawing => false,
        _ => base.IsNeedToScale()
    };

    /// <summary>
    /// Both subscriptions call this one method, so either change re-evaluates both inputs together.
    /// </summary>
    private void SetShowTickVolume()
    {
        // Tick volume follows the same period rule as period separators: standard or Heikin-Ashi
        // time frames only.
        var isStandardTimeFrame = ChartContext.ChartFramePeriodContext.ChartFramePeriod is StandardTimeFramePeriod or HeikinAshiTimeFramePeriod;
        // Example: option on with a standard period gives true; option on with any other period
        // type gives false; option off gives false for every period.
        var isTickVolumeOptionEnabled = ChartContext.ThreadSafeChartContext.ChartTickVolumeOptionContext.UiThreadValue;

        // Assigning through the property lets its equality check suppress duplicate notifications.
        ShowTickVolume = isTickVolumeOptionEnabled && isStandardTimeFrame;
    }

    /// <summary>
    /// A new plot type can change the price range drawn, so the scale is refitted.
    /// </summary>
    private void OnTrendBarPlotTypeChanged() => ScaleToFit();

    /// <summary>
    /// The new value is read from the service rather than from the event, and stored in the base's
    /// HeightPercentageFromStorage.
    /// </summary>
    private void UpdateHeightPercentage() => HeightPercentageFromStorage = ChartContext.UIThreadIndicatorService.MainPanelHeightPercentage;

    /// <summary>
    /// The height change is stored through the main-thread indicator service at high priority; it
    /// is queued, not applied before this method returns.
    /// </summary>
    protected override void InternalSetHeightPercentage(decimal heightPercentage) => _mainThreadDispatcher.ExecuteAsync(
        () => _mainThreadIndicatorService.UpdateMainPanelHeightPercentage(heightPercentage),
        DispatcherPriority.High, PublicCancellationToken.None);

    /// <summary>
    /// The detach list mirrors the four constructor subscriptions one to one; when adding an event,
    /// add its removal here too, since an attached handler keeps this panel referenced by the chart
    /// context and still reacting to its events.
    /// </summary>
    public override void Dispose()
    {
        // Base disposal runs first, then handlers are detached and every owned child view model is
        // disposed.
        base.Dispose();

        // Handlers are removed after base disposal, so an event raised during base disposal can
        // still reach them.
        ChartContext.ThreadSafeChartContext.ChartTickVolumeOptionContext.ChangedInUiThread -= SetShowTickVolume;
        ChartContext.ChartFramePeriodContext.UpdatedInUIThread -= SetShowTickVolume;
        ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread -= OnTrendBarPlotTypeChanged;
        ChartContext.UIThreadIndicatorService.MainPanelHeightPercentageChanged -= UpdateHeightPercentage;
        AskLineViewModelWrapper.Dispose();
        BidLineViewModelWrapper.Dispose();
        ScrollToDefaultPositionViewModel.Dispose();
        LoadingStatusViewModel.Dispose();
        ChartPriceScrollables.Dispose();
        TradingCentralTarget.Dispose();
        CloudsOfIchimokusViewModel.Dispose();
        // The calculation service is owned here, unlike the injected main-thread services and
        // dispatcher.
        _yTransformationCalculationService.Dispose();
        UIThreadChartHangingRequestsWarningsViewModel.Dispose();
        BbspTarget.Dispose();
    }
}
