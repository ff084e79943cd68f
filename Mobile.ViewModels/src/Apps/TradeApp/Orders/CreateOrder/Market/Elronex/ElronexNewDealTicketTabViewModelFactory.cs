/*
 * Builds Elronex deal ticket tabs. The container injects the shared services once into the
 * constructor, which copies them into readonly fields. Each Create call then joins those fields
 * with one ticket's contexts and the signal-link flag in a new ElronexNewDealTicketTabViewModel.
 * That tab forwards nearly everything to NewMarketOrderTabViewModelBase and keeps only the VWAP
 * wrapper factory for itself. The fields never change after construction, so Create can run any
 * number of times, and every tab it returns shares the same service instances. The tab constructor
 * takes its arguments by position, so Create's argument list is what ties each field to its slot.
 */
using Mobile.Domain.Context;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    /// <summary>
    /// Singleton that captures the shared services once. Create builds a separate tab for each
    /// order ticket from the per-ticket contexts.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IElronexNewDealTicketTabViewModelFactory))]
    public sealed class ElronexNewDealTicketTabViewModelFactory : IElronexNewDealTicketTabViewModelFactory
    {
        /// <summary>
        /// Fields are kept in alphabetical order, which differs from both this constructor's
        /// parameter order and the tab's. Only the argument order in Create has to match the tab
        /// constructor.
        /// </summary>
        private readonly Mobile.ViewModels.Kyc.IActivateAccountService _activateAccountService;
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// Builds the daily change view model from a per-dependency value source of price
        /// deviation. Create passes it right after the symbol status factory, as the tab
        /// constructor expects.
        /// </summary>
        private readonly IFactory<IValueSourcePerDependency<Domain.Symbols.Quotes.ValueSources.PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        /// <summary>
        /// In Create this field sits just before the per-call
        /// afterPlaceOrderNavigationActionContext, and _positionPrototypeFactory comes right after
        /// it. Moving either field breaks the positional match with the tab constructor.
        /// </summary>
        private readonly IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory _placeOrderButtonDescriptionForMarketOrderValueSourceFactory;
        /// <summary>
        /// Goes to the tab after the per-ticket navigation action context, not next to the other
        /// factories.
        /// </summary>
        private readonly INewPositionPrototypeFactory _positionPrototypeFactory;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly ISizeWithExpectedMarginViewModelFactory _sizeWithExpectedMarginViewModelFactory;
        /// <summary>
        /// One subscription manager is shared by every tab this factory builds, so quote
        /// subscriptions from different tabs all go through this instance.
        /// </summary>
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionValueSourceFactory;
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        /// <summary>
        /// The name here includes Context, but the field fills the tab constructor's
        /// symbolStatusValueSourceFactory parameter.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        private readonly IMarketOrderStopLossViewModelFactory _symbolStopLossViewModelFactory;
        /// <summary>
        /// Passed straight through to the tab's base. Every tab built here receives the same chart
        /// context instance.
        /// </summary>
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly IMarketOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        /// <summary>
        /// This is the only shared service the tab stores itself instead of forwarding to its base.
        /// The tab calls it on each activation to build fresh ask and bid VWAP sources from its
        /// symbol and size contexts.
        /// </summary>
        private readonly IVwapQuoteValueSourceContextAwareWrapperFactory _vwapQuoteValueSourceContextAwareWrapperFactory;

        /// <summary>
        /// Only stores dependencies. The injected order prototype factory is not kept.
        /// </summary>
        public ElronexNewDealTicketTabViewModelFactory(
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
            IMarketOrderStopLossViewModelFactory symbolStopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory,
            IFactory<IValueSourcePerDependency<Domain.Symbols.Quotes.ValueSources.PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IServerCommunicator serverCommunicator,
            IActivateAccountService activateAccountService,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IVwapQuoteValueSourceContextAwareWrapperFactory vwapQuoteValueSourceContextAwareWrapperFactory,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
            INewPositionPrototypeFactory positionPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IOrderPrototypeFactory orderPrototypeFactory)
        {
            // Each field is readonly and assigned only here. A new dependency needs a parameter, a
            // field, an assignment here and an argument at the matching position in Create;
            // without the assignment, every tab receives null for it.
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _symbolStopLossViewModelFactory = symbolStopLossViewModelFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _serverCommunicator = serverCommunicator;
            _activateAccountService = activateAccountService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
            // Every tab gets this same instance, so all tabs create their VWAP sources through
            // this one factory on each activation.
            _vwapQuoteValueSourceContextAwareWrapperFactory = vwapQuoteValueSourceContextAwareWrapperFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _symbolDailyChangeHighLowDescriptionValueSourceFactory = symbolDailyChangeHighLowDescriptionValueSourceFactory;
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _placeOrderButtonDescriptionForMarketOrderValueSourceFactory = placeOrderButtonDescriptionForMarketOrderValueSourceFactory;
            // The position prototype factory is stored under a shorter name and handed to the
            // tab's positionPrototypeFactory parameter.
            _positionPrototypeFactory = positionPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _validationAdapterFactory = validationAdapterFactory;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            // After this returns, Create only reads these fields, and the factory holds no
            // per-ticket state between calls.
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// The contexts passed here belong to one ticket. afterPlaceOrderNavigationActionContext
        /// comes before stopLimitRangeContext in this signature but is passed later to the tab,
        /// because the tab constructor expects a different order.
        /// </summary>
        public IElronexNewDealTicketTabViewModel Create(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink)
        {

            // Every call returns a new tab. The factory keeps no reference to it, so disposing it
            // falls to the caller. Arguments are positional and must follow the tab constructor's
            // parameter order; the leading contexts and afterPlaceOrderNavigationActionContext are
            // per call, and the fields are shared across all tabs.
            return new ElronexNewDealTicketTabViewModel(
                tradeSideContext,
                symbolContext,
                sizeContext,
                commentContext,
                entryPriceContext,
                orderExpiryContext,
                stopLossContext,
                takeProfitContext,
                stopLimitRangeContext,
                isSignalLink,
                _digitsInfoValueSourceFactory,
                _symbolSelectorViewModelFactory,
                _takeProfitViewModelFactory,
                _symbolStopLossViewModelFactory,
                _spotQuoteSubscriptionManager,
                _symbolQuotesViewModelFactory,
                _priceDeviationValueSourceFactory,
                _symbolStatusContextValueSourceFactory,
                _dailyChangeValueSourceFactory,
                _serverCommunicator,
                _activateAccountService,
                _tradeCommandFactory,
                _tradingCommandService,
                _brokerSpecificStringsProvider,
                _sizeWithExpectedMarginViewModelFactory,
                _vwapQuoteValueSourceContextAwareWrapperFactory,
                _navigationCommandFactory,
                _symbolDailyChangeHighLowDescriptionValueSourceFactory,
                _afterOrderPlaceNavigationService,
                _placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
                afterPlaceOrderNavigationActionContext,
                _positionPrototypeFactory,
                _highlightedChartPriceScrollableItemsRepository,
                _tabletFullScreenChartContext,
                _validationAdapterFactory,
                _signalDeepLinkCreator,
                _shareLinkService,
                _mobileRelayCommandFactory);
        }
    }
}
