/*
 * Builds ModifyPositionChartTabViewModel instances for the modify-position screen. The container
 * supplies the long-lived chart, navigation, persistence, scheduling and broker services once,
 * through the constructor, which stores them unchanged. Create adds the per-position chart JSON,
 * symbol and position contexts and returns a new tab on each call. All tabs from one factory
 * therefore share these services but get their own contexts. Each tab they create subscribes to
 * broker configuration changes, so its holder must dispose it to detach that handler.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Registered with the container under its interface, so callers depend on
    /// IModifyPositionChartTabViewModelFactory rather than on this class.
    /// </summary>
    [Export(typeof(IModifyPositionChartTabViewModelFactory))]
    public class ModifyPositionChartTabViewModelFactory : IModifyPositionChartTabViewModelFactory
    {
        #region Fields

        /// <summary>
        /// The tab both reads the current broker configuration and subscribes to its change event,
        /// so every tab built here is attached to this one repository.
        /// </summary>
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IChartViewModelFactory _chartViewModelFactory;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// The fields that are IFactory types are kept as factories, not as built objects, because
        /// each tab uses them to create its own period selector, full-screen chart, share item,
        /// dialog command, persistence behaviour and time-frame view models.
        /// </summary>
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> _periodSelectorTabbedViewModelFactory;
        private readonly IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> _phoneFullScreenChartViewModelFactory;
        /// <summary>
        /// Passed on unchanged, and each tab calls it once in its constructor, so two tabs for the
        /// same position still get separate share items.
        /// </summary>
        private readonly IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> _sharePositionToolbarItemViewModelFactory;
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramesDialogCommand> _showFavoriteChartFramePeriodDialogCommandFactory;
        /// <summary>
        /// Passed straight to the tab's base chart class, which decides which schedulers it uses.
        /// </summary>
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly IThreadSafeChartContextFactory _threadSafeChartContextFactory;
        private readonly IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> _threadSafeChartContextPersistenceBehaviorFactory;
        private readonly IFactory<IChartFramePeriodContext, IChartFramePeriodViewModel> _timeFrameViewModelFactory;

        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the services; no work is done here. Constructor parameters, stored fields
        /// and the tab constructor's list must all be kept in step when a dependency is added or
        /// removed.
        /// </summary>
        public ModifyPositionChartTabViewModelFactory(IChartViewModelFactory chartViewModelFactory,
                                                      IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
                                                      IFactory<IChartFramePeriodContext, IChartFramePeriodViewModel> timeFrameViewModelFactory,
                                                      ITaskSchedulersProvider taskSchedulersProvider,
                                                      INavigationCommandFactory navigationCommandFactory,
                                                      INavigationService navigationService,
                                                      IThreadSafeChartContextFactory threadSafeChartContextFactory,
                                                      IChartSettingsPersistenceService chartSettingsPersistenceService,
                                                      IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
                                                      IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
                                                      IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                      IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory,
                                                      IBrokerConfigurationRepository brokerConfigurationRepository,
                                                      IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory,
                                                      IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> phoneFullScreenChartViewModelFactory)
        {
            // The assignments follow the constructor's parameter order; their order has no effect,
            // since none depends on another.
            _chartViewModelFactory = chartViewModelFactory;
            _showFavoriteChartFramePeriodDialogCommandFactory = showFavoriteChartFramePeriodDialogCommandFactory;
            _timeFrameViewModelFactory = timeFrameViewModelFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
            _navigationCommandFactory = navigationCommandFactory;
            _navigationService = navigationService;
            _threadSafeChartContextFactory = threadSafeChartContextFactory;
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _threadSafeChartContextPersistenceBehaviorFactory = threadSafeChartContextPersistenceBehaviorFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _sharePositionToolbarItemViewModelFactory = sharePositionToolbarItemViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
            _phoneFullScreenChartViewModelFactory = phoneFullScreenChartViewModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The four per-position arguments come first, then the services in the exact order of the
        /// tab constructor. Most of these have different types, so many swaps will not compile, but
        /// the list is positional and must match whenever either side changes. positionContext must
        /// already hold a position, because the tab reads positionContext.Value.Id while it is
        /// being built.
        /// </summary>
        public IModifyPositionChartTabViewModel Create(IChartJsonContext chartJsonContext, ISymbolContext symbolContext, IPositionContext positionContext, IPositionContextViewModel positionContextViewModel) =>
            new ModifyPositionChartTabViewModel(chartJsonContext,
                                                symbolContext,
                                                positionContext,
                                                positionContextViewModel,
                                                _chartViewModelFactory,
                                                _showFavoriteChartFramePeriodDialogCommandFactory,
                                                _timeFrameViewModelFactory,
                                                _taskSchedulersProvider,
                                                _navigationCommandFactory,
                                                _navigationService,
                                                _threadSafeChartContextFactory,
                                                _chartSettingsPersistenceService,
                                                _favoriteChartFramePeriodPersistenceService,
                                                _threadSafeChartContextPersistenceBehaviorFactory,
                                                _mobileRelayCommandFactory,
                                                _sharePositionToolbarItemViewModelFactory,
                                                _brokerConfigurationRepository,
                                                _periodSelectorTabbedViewModelFactory,
                                                _phoneFullScreenChartViewModelFactory);

        #endregion
    }
}
