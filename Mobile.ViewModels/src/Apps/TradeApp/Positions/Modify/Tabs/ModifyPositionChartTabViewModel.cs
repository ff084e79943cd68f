/*
 * Runs the chart tab of the modify-position screen as an embedded chart tied to one position. The
 * chart scales to fit both the price graph and the position, hides pending orders, and turns off
 * symbol trading and the positions-and-orders options. The toolbar holds a share-position item
 * only while the current broker configuration has IsSignalLinkEnabled. The constructor subscribes
 * to broker configuration changes and then runs the handler once, so the toolbar is correct from
 * the start. Dispose detaches that handler, disposes the share item this tab created and then
 * hands over to the base class.
 */
using System;
using System.Collections.Generic;
using Core.Binding;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Adds tab behaviour to the embedded chart: an analytics id, a title, an info message and a
    /// toolbar collection that can change, with ToolbarItemsChanged raised on each change.
    /// </summary>
    public sealed class ModifyPositionChartTabViewModel : EmbeddedChartViewModel, IModifyPositionChartTabViewModel
    {
        #region Fields

        /// <summary>
        /// Kept after construction so Dispose can unsubscribe from
        /// CurrentBrokerConfigurationChanged on the same instance.
        /// </summary>
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// This tab creates and owns the item, so it disposes it; it is shown or hidden but never
        /// rebuilt.
        /// </summary>
        private readonly ISharePositionToolbarItemViewModel _sharePositionToolbarItemViewModel;

        /// <summary>
        /// Starts as an empty array rather than null, so the property can be read safely before the
        /// first configuration check runs.
        /// </summary>
        private IReadOnlyCollection<ViewModels.Base.TabToolbarItems.IToolbarItemViewModel> _tabToolbarItemViewModelCollection = Array.Empty<ViewModels.Base.TabToolbarItems.IToolbarItemViewModel>();

        #endregion

        #region Ctor

        /// <summary>
        /// The position is read from positionContext once, and the base chart receives only its Id,
        /// so positionContext must already hold a position when the tab is built.
        /// </summary>
        public ModifyPositionChartTabViewModel(IChartJsonContext chartJsonContext,
                                               ISymbolContext symbolContext,
                                               IPositionContext positionContext,
                                               IPositionContextViewModel positionContextViewModel,
                                               IChartViewModelFactory chartViewModelFactory,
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
            : base(chartJsonContext,
                   symbolContext,
                   positionContext.Value.Id,
                   ScaleToFitMode.FitPriceGraphAndPosition,
                   PendingOrdersVisibilityMode.Invisible,
                   chartViewModelFactory,
                   showFavoriteChartFramePeriodDialogCommandFactory,
                   timeFrameViewModelFactory,
                   taskSchedulersProvider,
                   navigationCommandFactory,
                   navigationService,
                   threadSafeChartContextFactory,
                   chartSettingsPersistenceService,
                   favoriteChartFramePeriodPersistenceService,
                   threadSafeChartContextPersistenceBehaviorFactory,
                   mobileRelayCommandFactory,
                   periodSelectorTabbedViewModelFactory,
                   phoneFullScreenChartViewModelFactory)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // Each tab gets its own share item, built from the position view model passed in.
            _sharePositionToolbarItemViewModel = sharePositionToolbarItemViewModelFactory.Create(positionContextViewModel);

            // Subscribing before the first manual call means a configuration change arriving right
            // after construction is still handled.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
            // While the constructor runs, no outside code can have subscribed to
            // ToolbarItemsChanged yet, so consumers must read TabToolbarItemViewModelCollection
            // for the starting state.
            OnCurrentBrokerConfigurationChanged();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Uses the class name, so renaming the class also changes the id sent to analytics.
        /// </summary>
        public string AnalyticScreenId => nameof(ModifyPositionChartTabViewModel);

        public string Title => MobileStrings.Chart;

        public string TabInfoMessage { get; }

        public IReadOnlyCollection<ViewModels.Base.TabToolbarItems.IToolbarItemViewModel> TabToolbarItemViewModelCollection
        {
            get => _tabToolbarItemViewModelCollection;

            // All changes go through this setter so that each replacement raises
            // ToolbarItemsChanged.
            private set
            {
                _tabToolbarItemViewModelCollection = value;
                ToolbarItemsChanged.Raise();
            }
        }

        /// <summary>
        /// Turns off trading from the chart, since this tab is for viewing a position that already
        /// exists.
        /// </summary>
        protected override bool IsSymbolTradeAvailable => false;

        protected override bool ShowPositionsAndOrdersOptions => false;

        #endregion

        #region Events

        public event Action? ToolbarItemsChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new array on every configuration change, even if the flag is unchanged, so
        /// ToolbarItemsChanged fires on every change. For example, two changes with
        /// IsSignalLinkEnabled true both raise the event with a one-item collection.
        /// </summary>
        private void OnCurrentBrokerConfigurationChanged()
        {
            TabToolbarItemViewModelCollection = _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSignalLinkEnabled
                                                    ? new[] { _sharePositionToolbarItemViewModel }
                                                    : Array.Empty<ViewModels.Base.TabToolbarItems.IToolbarItemViewModel>();
        }

        public override void Dispose()
        {
            // Unsubscribing first stops a late configuration change from putting the disposed
            // share item back in the toolbar.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            _sharePositionToolbarItemViewModel.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
