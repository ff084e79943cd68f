/*
 * Builds a main chart panel view model. It hands one chart context and one indicator service,
 * together with a fixed set of injected factories and services, to the MainPanelViewModel
 * constructor. The constructor only stores those dependencies. Create must run on the UI thread
 * and makes a new panel on each call. Every panel built by one instance of this factory therefore
 * shares the same stored dependencies but gets its own context and indicator service.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.SpotPrices;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Warnings;

namespace Mobile.ViewModels.Chart.Panels;

/// <summary>
/// Registered under the "Chart" key as IMainPanelViewModelFactory with InstanceKind.Dynamic, unlike
/// the separator view model in this folder, which is exported as a singleton.
/// </summary>
[Export(InstanceKind.Dynamic, "Chart", typeof(IMainPanelViewModelFactory))]
public class MainPanelViewModelFactory : IMainPanelViewModelFactory
{
    /// <summary>
    /// Each IFactory field is generic over its inputs followed by its product; this one turns a
    /// chart context into a chart context view model. This class never invokes any of these
    /// factories itself; it only forwards them.
    /// </summary>
    private readonly IFactory<IChartContext, IChartContextViewModel> _chartContextViewModelFactory;
    /// <summary>
    /// Its input is a UI-thread read-only data manager rather than a chart context.
    /// </summary>
    private readonly IFactory<IUIThreadReadOnlyDataManager, IChartLoadingStatusViewModel> _chartLoadingStatusViewModelFactory;
    private readonly IFactory<IChartContext, IChartOptionsViewModel> _chartOptionsViewModelFactory;
    private readonly IChartSymbolSelectorViewModelFactory _chartSymbolSelectorViewModelFactory;
    private readonly ICrosshairPanelViewModelFactory _crosshairPanelViewModelFactory;
    private readonly ICrosshairToolPanelViewModelFactory _crosshairToolPanelViewModelFactory;
    private readonly IDeviceInfoProvider _deviceInfoProvider;
    private readonly IDimensions _dimensions;
    /// <summary>
    /// Three factories take an IUIThreadIndicatorInstanceRepository as input, and
    /// _uiThreadIndicatorInstanceRepositoryFactory is the one field here that produces that type.
    /// </summary>
    private readonly IFactory<IUIThreadIndicatorInstanceRepository, ICloudsOfIchimokusViewModel> _ichimokusCollectionViewModelFactory;
    private readonly IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel> _indicatorLineCollectionViewModelFactory;
    private readonly IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> _isPeriodSeparatorsVisibleViewModelFactory;
    /// <summary>
    /// This factory needs two inputs, the indicator repository and the chart context, in that
    /// order.
    /// </summary>
    private readonly IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IMainPanelScalePrecisionValueSource> _mainPanelScalePrecisionValueSourceFactory;
    private readonly IMainPanelTitleCollectionViewModelFactory _mainPanelTitleCollectionViewModelFactory;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IPanelContextFactory _panelContextFactory;
    /// <summary>
    /// Its input is the thread-safe chart context, which is reachable from an IChartContext through
    /// its ThreadSafeChartContext property.
    /// </summary>
    private readonly IFactory<IThreadSafeChartContext, IPlotTypeViewModel> _plotTypeViewModelFactory;
    private readonly IPriceDistanceFormatterFactory _priceDistanceFormatterFactory;
    /// <summary>
    /// Its input is a panel view model, not a context, so its product can only be built once a
    /// panel instance exists.
    /// </summary>
    private readonly IFactory<IPanelViewModel, IScrollToDefaultPositionViewModel> _scrollToDefaultPositionViewModelFactory;
    /// <summary>
    /// Takes no input and produces a size provider.
    /// </summary>
    private readonly IFactory<ISizeProvider> _sizeProviderFactory;
    private readonly ISpotPriceLineViewModelsFactory _spotPriceLineViewModelsFactory;
    /// <summary>
    /// Three factories take an IPanelContext as input; _panelContextFactory is forwarded alongside
    /// them.
    /// </summary>
    private readonly IFactory<IPanelContext, IUIThreadBbspTargetViewModel> _uiThreadBbspTargetViewModelFactory;
    private readonly IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> _uiThreadChartHangingRequestsWarningsViewModelFactory;
    private readonly IFactory<IUIThreadIndicatorInstanceRepository> _uiThreadIndicatorInstanceRepositoryFactory;
    private readonly IFactory<IPanelContext, IUIThreadChartPriceScrollableCollectionViewModel> _uiThreadPositionCollectionViewModelFactory;
    private readonly IFactory<IPanelContext, IUIThreadTradingCentralTargetViewModel> _uiThreadTargetViewModelFactory;
    private readonly IFactory<IChartContext, IMainPanelYTransformationCalculationService> _yTransformationCalculationServiceFactory;

    /// <summary>
    /// Stores each of the 26 dependencies unchanged, with no null checks and no other work.
    /// </summary>
    public MainPanelViewModelFactory(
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
        IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
        IFactory<IChartContext, IUIThreadChartHangingRequestsWarningsViewModel> uiThreadChartHangingRequestsWarningsViewModelFactory,
        IFactory<IPanelContext, IUIThreadBbspTargetViewModel> uiThreadBbspTargetViewModelFactory,
        IMainThreadDispatcher mainThreadDispatcher,
        IChartSymbolSelectorViewModelFactory chartSymbolSelectorViewModelFactory,
        IDeviceInfoProvider deviceInfoProvider)
    {
        _dimensions = dimensions;
        _panelContextFactory = panelContextFactory;
        _chartOptionsViewModelFactory = chartOptionsViewModelFactory;
        _chartLoadingStatusViewModelFactory = chartLoadingStatusViewModelFactory;
        _yTransformationCalculationServiceFactory = yTransformationCalculationServiceFactory;
        _plotTypeViewModelFactory = plotTypeViewModelFactory;
        _sizeProviderFactory = sizeProviderFactory;
        _crosshairPanelViewModelFactory = crosshairPanelViewModelFactory;
        _crosshairToolPanelViewModelFactory = crosshairToolPanelViewModelFactory;
        _mainPanelTitleCollectionViewModelFactory = mainPanelTitleCollectionViewModelFactory;
        _chartContextViewModelFactory = chartContextViewModelFactory;
        _spotPriceLineViewModelsFactory = spotPriceLineViewModelsFactory;
        _uiThreadIndicatorInstanceRepositoryFactory = uiThreadIndicatorInstanceRepositoryFactory;
        _indicatorLineCollectionViewModelFactory = indicatorLineCollectionViewModelFactory;
        _ichimokusCollectionViewModelFactory = ichimokusCollectionViewModelFactory;
        _mainPanelScalePrecisionValueSourceFactory = mainPanelScalePrecisionValueSourceFactory;
        _uiThreadPositionCollectionViewModelFactory = uiThreadPositionCollectionViewModelFactory;
        _scrollToDefaultPositionViewModelFactory = scrollToDefaultPositionViewModelFactory;
        _priceDistanceFormatterFactory = priceDistanceFormatterFactory;
        _uiThreadTargetViewModelFactory = uiThreadTargetViewModelFactory;
        _isPeriodSeparatorsVisibleViewModelFactory = isPeriodSeparatorsVisibleViewModelFactory;
        _uiThreadChartHangingRequestsWarningsViewModelFactory = uiThreadChartHangingRequestsWarningsViewModelFactory;
        _uiThreadBbspTargetViewModelFactory = uiThreadBbspTargetViewModelFactory;
        _mainThreadDispatcher = mainThreadDispatcher;
        _chartSymbolSelectorViewModelFactory = chartSymbolSelectorViewModelFactory;
        _deviceInfoProvider = deviceInfoProvider;
    }

    /// <summary>
    /// Each call builds a new MainPanelViewModel. The caller-supplied chartContext and
    /// mainThreadIndicatorService are the only per-panel inputs; everything else comes from the
    /// stored fields.
    /// </summary>
    public IMainPanelViewModel Create(IChartContext chartContext, IMainThreadIndicatorService mainThreadIndicatorService)
    {
        // Checks that the caller is on the UI thread before any construction; several of the
        // forwarded dependencies are UI-thread types, named IUIThread and IMainThread.
        ThreadAssert.IsUI();

        // Arguments are positional and must follow MainPanelViewModel's constructor order, which
        // differs from this class's own constructor. The Bbsp target factory comes before the
        // period separators factory, and the indicator service sits between the warnings factory
        // and the dispatcher.
        return new MainPanelViewModel(
            chartContext,
            _dimensions,
            _panelContextFactory,
            _chartOptionsViewModelFactory,
            _chartLoadingStatusViewModelFactory,
            _yTransformationCalculationServiceFactory,
            _plotTypeViewModelFactory,
            _sizeProviderFactory,
            _crosshairPanelViewModelFactory,
            _crosshairToolPanelViewModelFactory,
            _mainPanelTitleCollectionViewModelFactory,
            _chartContextViewModelFactory,
            _spotPriceLineViewModelsFactory,
            _uiThreadIndicatorInstanceRepositoryFactory,
            _indicatorLineCollectionViewModelFactory,
            _ichimokusCollectionViewModelFactory,
            _mainPanelScalePrecisionValueSourceFactory,
            _uiThreadPositionCollectionViewModelFactory,
            _scrollToDefaultPositionViewModelFactory,
            _priceDistanceFormatterFactory,
            _uiThreadTargetViewModelFactory,
            _uiThreadBbspTargetViewModelFactory,
            _isPeriodSeparatorsVisibleViewModelFactory,
            _uiThreadChartHangingRequestsWarningsViewModelFactory,
            mainThreadIndicatorService,
            _mainThreadDispatcher,
            _chartSymbolSelectorViewModelFactory,
            _deviceInfoProvider);
    }
}
