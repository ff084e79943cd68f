/*
 * Builds indicator panel view models for the chart. Collaborators that do not vary per panel are
 * injected once into this singleton, and Create forwards them together with three per-call values:
 * the chart context, the indicator group and the main-thread indicator service. Many injected
 * members are themselves factories keyed on a chart context or on an indicator instance
 * repository. These let each new panel build its own child view models, such as crosshair,
 * options, title and indicator lines, instead of sharing them.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// Registered once under the "Chart" contract name. Every panel built here therefore shares the
    /// same injected collaborators.
    /// </summary>
    [Export(InstanceKind.Singleton, "Chart", typeof(IIndicatorPanelViewModelFactory))]
    public class IndicatorPanelViewModelFactory : IIndicatorPanelViewModelFactory
    {
        private readonly IFactory<IChartContext, IChartContextViewModel> _chartContextViewModelFactory;
        private readonly IFactory<IChartContext, IChartOptionsViewModel> _chartOptionsViewModelFactory;
        private readonly ICrosshairPanelViewModelFactory _crosshairPanelViewModelFactory;
        private readonly ICrosshairToolPanelViewModelFactory _crosshairToolPanelViewModelFactory;
        private readonly IDimensions _dimensions;
        /// <summary>
        /// Both this factory and the one below take an IUIThreadIndicatorInstanceRepository, the
        /// type produced by _uiThreadIndicatorInstanceRepositoryFactory. A panel can therefore
        /// create one repository and feed it to both.
        /// </summary>
        private readonly IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel> _indicatorLineCollectionViewModelFactory;
        /// <summary>
        /// Takes the repository and a chart context, so a scale-precision source is tied to one
        /// panel's indicators and chart.
        /// </summary>
        private readonly IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IIndicatorPanelScalePrecisionValueSource> _indicatorPanelScalePrecisionValueSourceFactory;
        private readonly IIndicatorPanelTitleCollectionViewModelFactory _indicatorPanelTitleCollectionViewModelFactory;
        private readonly IIndicatorPanelYTransformationCalculationService _indicatorPanelYTransformationCalculationService;
        private readonly IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> _isPeriodSeparatorsVisibleViewModelFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPanelContextFactory _panelContextFactory;
        /// <summary>
        /// Unlike the other context-keyed factories, this one takes the thread-safe part of the
        /// chart context rather than the whole IChartContext.
        /// </summary>
        private readonly IFactory<IThreadSafeChartContext, IPlotTypeViewModel> _plotTypeViewModelFactory;
        private readonly IPriceDistanceFormatterFactory _priceDistanceFormatterFactory;
        /// <summary>
        /// The size provider factory has no inputs, so each panel can request its own provider.
        /// </summary>
        private readonly IFactory<ISizeProvider> _sizeProviderFactory;
        private readonly IFactory<IUIThreadIndicatorInstanceRepository> _uiThreadIndicatorInstanceRepositoryFactory;

        /// <summary>
        /// The constructor only stores its arguments. Nothing is created or subscribed here, so
        /// building this singleton has no side effects on any chart.
        /// </summary>
        public IndicatorPanelViewModelFactory(IDimensions dimensions, IPanelContextFactory panelContextFactory,
                                              IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
                                              IIndicatorPanelYTransformationCalculationService indicatorPanelYTransformationCalculationService,
                                              IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory, IFactory<ISizeProvider> sizeProviderFactory,
                                              ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
                                              ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
                                              IIndicatorPanelTitleCollectionViewModelFactory indicatorPanelTitleCollectionViewModelFactory,
                                              IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
                                              IFactory<IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
                                              IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
                                              IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IIndicatorPanelScalePrecisionValueSource> indicatorPanelScalePrecisionValueSourceFactory,
                                              IPriceDistanceFormatterFactory priceDistanceFormatterFactory, IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
                                              IMainThreadDispatcher mainThreadDispatcher)
        {
            _dimensions = dimensions;
            _panelContextFactory = panelContextFactory;
            _chartOptionsViewModelFactory = chartOptionsViewModelFactory;
            _indicatorPanelYTransformationCalculationService = indicatorPanelYTransformationCalculationService;
            _plotTypeViewModelFactory = plotTypeViewModelFactory;
            _sizeProviderFactory = sizeProviderFactory;
            _crosshairPanelViewModelFactory = crosshairPanelViewModelFactory;
            _crosshairToolPanelViewModelFactory = crosshairToolPanelViewModelFactory;
            _indicatorPanelTitleCollectionViewModelFactory = indicatorPanelTitleCollectionViewModelFactory;
            _chartContextViewModelFactory = chartContextViewModelFactory;
            _uiThreadIndicatorInstanceRepositoryFactory = uiThreadIndicatorInstanceRepositoryFactory;
            _indicatorLineCollectionViewModelFactory = indicatorLineCollectionViewModelFactory;
            _indicatorPanelScalePrecisionValueSourceFactory = indicatorPanelScalePrecisionValueSourceFactory;
            _priceDistanceFormatterFactory = priceDistanceFormatterFactory;
            _isPeriodSeparatorsVisibleViewModelFactory = isPeriodSeparatorsVisibleViewModelFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
        }


        /// <summary>
        /// Each call returns a new panel. The argument order here must follow the
        /// IndicatorPanelViewModel constructor, with the per-call chart context and indicator group
        /// first and the main-thread indicator service second to last. Cleaning up the returned
        /// panel is left to the caller.
        /// </summary>
        public IIndicatorPanelViewModel Create(IChartContext chartContext, IUIThreadIndicatorGroup uiThreadIndicatorGroup, IMainThreadIndicatorService mainThreadIndicatorService)
        {
            return new IndicatorPanelViewModel(chartContext, uiThreadIndicatorGroup, _dimensions, _panelContextFactory, _chartOptionsViewModelFactory,
                                               _indicatorPanelYTransformationCalculationService, _plotTypeViewModelFactory, _sizeProviderFactory,
                                               _crosshairPanelViewModelFactory, _crosshairToolPanelViewModelFactory, _indicatorPanelTitleCollectionViewModelFactory,
                                               _chartContextViewModelFactory, _uiThreadIndicatorInstanceRepositoryFactory,
                                               _indicatorLineCollectionViewModelFactory, _indicatorPanelScalePrecisionValueSourceFactory,
                                               _priceDistanceFormatterFactory, _isPeriodSeparatorsVisibleViewModelFactory, mainThreadIndicatorService,
                                               _mainThreadDispatcher);
        }
    }
}
