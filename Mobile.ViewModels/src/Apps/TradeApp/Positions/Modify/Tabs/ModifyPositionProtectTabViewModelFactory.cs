/*
 * Builds the tab view model that edits an open position's stop loss and take profit. The container
 * fills this factory once with shared services; each Create call adds the per-screen contexts from
 * the caller and passes everything to the view model's constructor. That constructor creates its
 * own editors, chart prototype, command, token and share item from these services. It then
 * subscribes to connection, position, symbol and broker configuration events and copies the
 * position's protections into the editors.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.Domain.Trading;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using IContextFactory = Mobile.ViewModels.Symbols.Trade.IContextFactory;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Registered as a singleton, so it holds only shared services. Everything tied to one screen
    /// (the close service, position, side, symbol contexts and the position context view model)
    /// comes in through Create.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IModifyPositionProtectTabViewModelFactory))]
    public sealed class ModifyPositionProtectTabViewModelFactory : IModifyPositionProtectTabViewModelFactory
    {
        /// <summary>
        /// The view model uses this only after a save, and only when the built command reports a
        /// stop-loss or take-profit change, to track a ProtectionAddedEvent.
        /// </summary>
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// The view model reads IsSignalLinkEnabled from the current broker configuration when it
        /// is built and again on each change. It shows the share toolbar item only when that flag
        /// is on.
        /// </summary>
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// IsReady is one of the conditions for saving, and each IsReadyChanged event makes the
        /// view model re-check whether the command can run.
        /// </summary>
        private readonly IServerConnectionStatusProvider _connectionStatusProvider;
        /// <summary>
        /// Each view model asks this for one new stop-loss context and one new take-profit context.
        /// Both the chart prototype and the matching editor receive the same context.
        /// </summary>
        private readonly IContextFactory _contextFactory;
        private readonly IExistingPositionPrototypeFactory _existingPositionPrototypeFactory;
        /// <summary>
        /// While a tab is active, its prototype is added here and selected on the tablet chart.
        /// Deactivating or disposing an active tab removes it.
        /// </summary>
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        /// <summary>
        /// Protection edits queue the command-state refresh here at Render priority, so the refresh
        /// runs on the main thread after the edit.
        /// </summary>
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IModifyPositionStopLossViewModelFactory _modifyPositionStopLossViewModelFactory;
        private readonly IModifyPositionTakeProfitViewModelFactory _modifyPositionTakeProfitViewModelFactory;
        private readonly IOrderCommandFactory _orderCommandFactory;
        /// <summary>
        /// The view model calls CreateAll once, picks the loaded trigger method from the result
        /// with First, and disposes the result when it is disposed.
        /// </summary>
        private readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> _sharePositionToolbarItemViewModelFactory;
        /// <summary>
        /// On unhighlight the view model clears every selected item for the position's symbol, not
        /// only its own prototype.
        /// </summary>
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        /// <summary>
        /// After a save the view model compares TabOrNavigatableViewModel with itself and closes
        /// the screen only when they are equal.
        /// </summary>
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// These are stored only to be forwarded to each view model. The factory itself subscribes
        /// to nothing and owns nothing.
        /// </summary>
        public ModifyPositionProtectTabViewModelFactory(ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider connectionStatusProvider,
            IModifyPositionStopLossViewModelFactory modifyPositionStopLossViewModelFactory,
            IModifyPositionTakeProfitViewModelFactory modifyPositionTakeProfitViewModelFactory,
            IOrderCommandFactory orderCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            ITopViewModelService topViewModelService,
            IExistingPositionPrototypeFactory existingPositionPrototypeFactory,
            IContextFactory contextFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory, 
            IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _tradingCommandService = tradingCommandService;
            _connectionStatusProvider = connectionStatusProvider;
            _modifyPositionStopLossViewModelFactory = modifyPositionStopLossViewModelFactory;
            _modifyPositionTakeProfitViewModelFactory = modifyPositionTakeProfitViewModelFactory;
            _orderCommandFactory = orderCommandFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            // A token factory is shared, not a token. Each view model creates its own token and
            // cancels it in Dispose, which drops only that tab's queued refreshes.
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _analyticService = analyticService;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            // A factory is kept rather than a built list because each view model disposes the
            // options it gets from CreateAll. A shared list would be disposed when the first tab
            // closed.
            _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
            _topViewModelService = topViewModelService;
            _existingPositionPrototypeFactory = existingPositionPrototypeFactory;
            _contextFactory = contextFactory;
            _validationAdapterFactory = validationAdapterFactory;
            // Each call builds a new share item from the position context view model given to
            // Create, and the view model disposes that item.
            _sharePositionToolbarItemViewModelFactory = sharePositionToolbarItemViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        /// <summary>
        /// Each call builds a new view model that subscribes to shared services such as the
        /// connection status provider and the broker configuration repository. The caller owns the
        /// result and must Dispose it, or those services keep it alive and keep calling it.
        /// </summary>
        public IModifyPositionProtectTabViewModel Create(ICloseScreenService closeScreenService,
            IPositionContext positionContext,
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISymbolInfoContextViewModel symbolInfoContextViewModel,
            IPositionContextViewModel positionContextViewModel)
        {
            // Arguments are positional and must match the view model's constructor order.
            // closeScreenService is first here but sixth there, and several neighbouring
            // parameters are interfaces a mistyped order could still satisfy.
            return new ModifyPositionProtectTabViewModel(positionContext,
                positionContextViewModel,
                tradeSideContext,
                symbolInfoContextViewModel,
                _tradingCommandService,
                closeScreenService,
                _connectionStatusProvider,
                _modifyPositionStopLossViewModelFactory,
                _modifyPositionTakeProfitViewModelFactory,
                _orderCommandFactory,
                _mainThreadDispatcher,
                symbolContext,
                _privateCancellationTokenFactory,
                _mobileRelayCommandFactory,
                _analyticService,
                _highlightedChartPriceScrollableItemsRepository,
                _tabletFullScreenChartContext,
                _orderTriggerMethodViewModelsFactory,
                _topViewModelService,
                _existingPositionPrototypeFactory,
                _contextFactory,
                _validationAdapterFactory,
                _sharePositionToolbarItemViewModelFactory,
                _brokerConfigurationRepository);
        }
    }
}
