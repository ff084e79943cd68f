/*
 * Builds indicator-list screen view models. The container keeps one instance, which holds the
 * services that are the same for every chart. Create adds the per-chart contexts and passes both
 * sets of values to the view model constructor. Each call yields a new view model with its own
 * sorted item collection, drop-target row and alerts panel. Nothing is stored between calls, so
 * the factory keeps no per-chart state.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    /// <summary>
    /// Registered as a single shared instance, so every view model it creates shares each
    /// dependency it captured. Anything chart-specific comes in through Create instead.
    /// </summary>
    [Export(kind: InstanceKind.Singleton, contractTypes: typeof(IIndicatorCollectionViewModelFactory))]
    public class IndicatorCollectionViewModelFactory : IIndicatorCollectionViewModelFactory
    {
        private readonly IAddIndicatorViewModelFactory _addIndicatorViewModelFactory;
        /// <summary>
        /// Receives the thread-safe chart context passed to Create. This gives each view model its
        /// own alerts panel, which the view model disposes with itself.
        /// </summary>
        private readonly IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> _chartAlertsPanelViewModelFactory;
        /// <summary>
        /// Called once per created view model. The view model keeps the one row it returns and
        /// hands that same row back whenever its sorted collection meets a create-new-panel item.
        /// </summary>
        private readonly IFactory<ICreateNewIndicatorGroupViewModel> _createNewIndicatorPanelViewModelFactory;
        private readonly IExpandableCollectionAdapterFactory _expandableCollectionAdapterFactory;
        /// <summary>
        /// The view model chooses between this factory and the on-chart one by IsMainGroup. The
        /// main group gets the on-chart factory with the chart JSON context, and every other group
        /// gets this one with the indicator service.
        /// </summary>
        private readonly IFactory<IMainThreadIndicatorService, IMainThreadIndicatorGroup, IIndicatorGroupViewModel> _indicatorGroupViewModelFactory;
        /// <summary>
        /// Checked before the add-indicator screen opens; when another indicator is not allowed,
        /// its warning is shown and nothing is pushed.
        /// </summary>
        private readonly IIndicatorLimitService _indicatorLimitService;
        /// <summary>
        /// Turns the indicator service's group list into the model source that the view model's
        /// sorted collection tracks. The view model disposes that source.
        /// </summary>
        private readonly IIndicatorRepositoryItemsFactory _indicatorRepositoryItemsFactory;
        private readonly IFactory<IMainThreadIndicatorService, IMainThreadIndicatorSettings, IIndicatorItemViewModel> _indicatorViewModelFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Used by the view model to push the add-indicator screen once that screen has finished
        /// initializing.
        /// </summary>
        private readonly INavigationService _navigationService;
        private readonly IFactory<IMainThreadIndicatorGroup, IChartJsonContext, IOnChartIndicatorGroupViewModel> _onChartIndicatorGroupViewModelFactory;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

        /// <summary>
        /// Only stores its arguments; all construction happens per call in Create.
        /// </summary>
        public IndicatorCollectionViewModelFactory(
            IFactory<IMainThreadIndicatorService, IMainThreadIndicatorSettings, IIndicatorItemViewModel> indicatorViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIndicatorLimitService indicatorLimitService,
            IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IMainThreadIndicatorService, IMainThreadIndicatorGroup, IIndicatorGroupViewModel> indicatorGroupViewModelFactory,
            IFactory<IMainThreadIndicatorGroup, IChartJsonContext, IOnChartIndicatorGroupViewModel> onChartIndicatorGroupViewModelFactory,
            IFactory<ICreateNewIndicatorGroupViewModel> createNewIndicatorPanelViewModelFactory,
            IIndicatorRepositoryItemsFactory indicatorRepositoryItemsFactory,
            IAddIndicatorViewModelFactory addIndicatorViewModelFactory,
            IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> chartAlertsPanelViewModelFactory)
        {
            _indicatorViewModelFactory = indicatorViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _expandableCollectionAdapterFactory = expandableCollectionAdapterFactory;
            _navigationService = navigationService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _indicatorLimitService = indicatorLimitService;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _validationAdapterFactory = validationAdapterFactory;
            _indicatorGroupViewModelFactory = indicatorGroupViewModelFactory;
            _onChartIndicatorGroupViewModelFactory = onChartIndicatorGroupViewModelFactory;
            _createNewIndicatorPanelViewModelFactory = createNewIndicatorPanelViewModelFactory;
            _indicatorRepositoryItemsFactory = indicatorRepositoryItemsFactory;
            _addIndicatorViewModelFactory = addIndicatorViewModelFactory;
            _chartAlertsPanelViewModelFactory = chartAlertsPanelViewModelFactory;
        }

        /// <summary>
        /// Arguments are positional, so their order must match the IndicatorCollectionViewModel
        /// constructor: the five per-chart values first, then the stored services. Each call
        /// returns a fresh view model that the caller owns. Disposing it releases its repository
        /// items, command, item adapter and alerts panel.
        /// </summary>
        public IIndicatorCollectionViewModel Create(
            IMainThreadIndicatorService mainThreadIndicatorService,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IThreadSafeChartContext threadSafeChartContext) =>
            new IndicatorCollectionViewModel(mainThreadIndicatorService, chartFramePeriodContext, chartJsonContext, symbolContext, threadSafeChartContext, _indicatorViewModelFactory,
                _viewModelCollectionFactory,
                _expandableCollectionAdapterFactory, _navigationService, _mainThreadDispatcher, _privateCancellationTokenFactory,
                _indicatorLimitService, _openedFromFullScreenChartScreensService,
                _validationAdapterFactory, _indicatorGroupViewModelFactory, _onChartIndicatorGroupViewModelFactory,
                _createNewIndicatorPanelViewModelFactory, _indicatorRepositoryItemsFactory, _addIndicatorViewModelFactory, _chartAlertsPanelViewModelFactory);
    }
}
