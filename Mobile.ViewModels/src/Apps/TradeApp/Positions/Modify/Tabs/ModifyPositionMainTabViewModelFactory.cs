/*
 * Creates ModifyPositionMainTabViewModel instances for the modify-position screen. The factory
 * holds the services that do not depend on a particular screen, received once through its
 * constructor, and Create combines them with the per-screen contexts and view models passed by the
 * caller. Because it is exported as a singleton, every view model it creates receives these same
 * service instances. It keeps no reference to the view models it builds.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands.Positions;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// Registered with the container as a single shared instance for
    /// IModifyPositionMainTabViewModelFactory, so its fields live as long as that instance.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IModifyPositionMainTabViewModelFactory))]
    public sealed class ModifyPositionMainTabViewModelFactory : IModifyPositionMainTabViewModelFactory
    {
        /// <summary>
        /// Each field mirrors one constructor argument of the view model that does not change
        /// between screens; they are only read in Create.
        /// </summary>
        private readonly IAnalyticService _analyticService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMarketDepthSubscriptionStrategy _marketDepthSubscriptionStrategy;
        private readonly IModifyPositionActionService _modifyPositionActionService;
        private readonly IModifyPositionStateProvider _modifyPositionStateProvider;
        private readonly IPositionTradingCommandsFactory _positionTradingCommandsFactory;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        /// <summary>
        /// Forwarded unchanged, so each view model builds its own share toolbar item from its own
        /// position context view model.
        /// </summary>
        private readonly IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> _sharePositionToolbarItemViewModelFactory;
        /// <summary>
        /// Forwarded unchanged, so each view model creates its own size view model from the size
        /// and symbol contexts given to Create.
        /// </summary>
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelWithDescriptionFactory;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITopViewModelService _topViewModelService;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// Stores the injected services without checking or using them; any null is passed on to
        /// every view model created later.
        /// </summary>
        public ModifyPositionMainTabViewModelFactory(
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory,
            ITradingCommandService tradingCommandService,
            IModifyPositionActionService modifyPositionActionService,
            IModifyPositionStateProvider modifyPositionStateProvider,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IMarketDepthSubscriptionStrategy marketDepthSubscriptionStrategy,
            IPositionTradingCommandsFactory positionTradingCommandsFactory,
            IAnalyticService analyticService,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            ITopViewModelService topViewModelService,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository
        )
        {
            _sizeViewModelWithDescriptionFactory = sizeViewModelWithDescriptionFactory;
            _tradingCommandService = tradingCommandService;
            _modifyPositionActionService = modifyPositionActionService;
            _modifyPositionStateProvider = modifyPositionStateProvider;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _marketDepthSubscriptionStrategy = marketDepthSubscriptionStrategy;
            _positionTradingCommandsFactory = positionTradingCommandsFactory;
            _analyticService = analyticService;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _topViewModelService = topViewModelService;
            _validationAdapterFactory = validationAdapterFactory;
            _sharePositionToolbarItemViewModelFactory = sharePositionToolbarItemViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        /// <summary>
        /// The arguments here are the per-screen part: the position, symbol, size and trade side
        /// contexts, the close service, and the symbol info and position view models, all owned by
        /// the caller.
        /// </summary>
        public IModifyPositionMainTabViewModel Create(
            IPositionContext positionContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            ICloseScreenService closeScreenService,
            ISymbolInfoContextViewModel symbolInfoContextViewModel,
            IPositionContextViewModel positionContextViewModel)
        {
            // Arguments are positional and must follow the view model constructor's order; several
            // share interface types, such as the two IFactory fields, so a swapped pair of
            // distinct types would fail to compile while the contexts rely on their distinct types
            // too.
            return new ModifyPositionMainTabViewModel(
                positionContext,
                symbolContext,
                sizeContext,
                _sizeViewModelWithDescriptionFactory,
                tradeSideContext,
                _tradingCommandService,
                closeScreenService,
                _modifyPositionActionService,
                _modifyPositionStateProvider,
                _serverConnectionStatusProvider,
                symbolInfoContextViewModel,
                positionContextViewModel,
                _quickTradeCheckToleranceSettingsService,
                _marketDepthSubscriptionStrategy,
                _positionTradingCommandsFactory,
                _analyticService,
                _highlightedChartPriceScrollableItemsRepository,
                _tabletFullScreenChartContext,
                _topViewModelService,
                _validationAdapterFactory,
                _sharePositionToolbarItemViewModelFactory,
                _brokerConfigurationRepository
            );
        }
    }
}
