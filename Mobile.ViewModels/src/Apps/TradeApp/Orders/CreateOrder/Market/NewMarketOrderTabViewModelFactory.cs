/*
 * Builds the view model for the market-order tab of the create-order screen. Services and
 * factories that outlive a single form arrive once through the constructor and are kept in
 * read-only fields. Each call to Create pairs them with the per-form contexts (side, symbol, size,
 * comment, entry price, expiry, stop loss, take profit, stop-limit range and after-place
 * navigation) and returns a new NewMarketOrderTabViewModel. The factory keeps no other state, so
 * every view model it makes shares the same service instances while working on its own contexts.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Trading;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>
    /// The attribute exports this class under the INewMarketOrderTabViewModelFactory contract, so
    /// callers obtain it through that interface rather than the concrete type.
    /// </summary>
    [Export(typeof(INewMarketOrderTabViewModelFactory))]
    public sealed class NewMarketOrderTabViewModelFactory : INewMarketOrderTabViewModelFactory
    {
        /// <summary>
        /// This class never invokes the factories keyed by ISymbolContext, here and below. It
        /// passes them unchanged to each view model, which can turn a symbol context into digits
        /// info, a selector, a status or a daily-change description.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        private readonly ICreateOrderMarketRangeViewModelFactory _marketRangeViewModelFactory;
        private readonly IMarketOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        private readonly IMarketOrderStopLossViewModelFactory _stopLossViewModelFactory;
        /// <summary>
        /// The quote subscription manager and the quotes view model factory are single instances
        /// shared by every view model this factory creates, not one per form.
        /// </summary>
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        /// <summary>
        /// This factory takes a value source of a nullable PriceDeviation, so the input it accepts
        /// can carry no deviation at all.
        /// </summary>
        private readonly IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        /// <summary>
        /// Server, account activation, trade command and trading command services are likewise only
        /// forwarded; this factory places no order itself.
        /// </summary>
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IActivateAccountService _activateAccountService;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ISizeWithExpectedMarginViewModelFactory _sizeWithExpectedMarginViewModelFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionValueSourceFactory;
        /// <summary>
        /// After-place navigation comes in two parts: this service is shared across forms, while
        /// the IAfterPlaceOrderNavigationActionContext given to Create belongs to one form.
        /// </summary>
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        private readonly IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory _placeOrderButtonDescriptionForMarketOrderValueSourceFactory;
        /// <summary>
        /// The view model gets this factory rather than a ready prototype. The exported
        /// NewPositionPrototypeFactory builds a NewPositionPrototype that follows the form's side,
        /// size, stop-loss, take-profit and comment contexts.
        /// </summary>
        private readonly INewPositionPrototypeFactory _positionPrototypeFactory;
        /// <summary>
        /// Chart, validation, signal deep link, share link and relay command services are forwarded
        /// to the view model like the rest.
        /// </summary>
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly IShareLinkService _shareLinkService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        /// <summary>
        /// Receives every dependency from the container and only stores it. Nothing is checked for
        /// null here, and this class invokes none of them.
        /// </summary>
        public NewMarketOrderTabViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, 
        IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory, 
        ICreateOrderMarketRangeViewModelFactory marketRangeViewModelFactory, 
        IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
         IMarketOrderStopLossViewModelFactory stopLossViewModelFactory,
          ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
           IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
             IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory,
              IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
               IServerCommunicator serverCommunicator,
                IActivateAccountService activateAccountService,
                 ITradeCommandFactory tradeCommandFactory,
                  ITradingCommandService tradingCommandService,
                   IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                    ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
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
                               IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            _marketRangeViewModelFactory = marketRangeViewModelFactory;
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _stopLossViewModelFactory = stopLossViewModelFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _serverCommunicator = serverCommunicator;
            _activateAccountService = activateAccountService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _symbolDailyChangeHighLowDescriptionValueSourceFactory = symbolDailyChangeHighLowDescriptionValueSourceFactory;
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _placeOrderButtonDescriptionForMarketOrderValueSourceFactory = placeOrderButtonDescriptionForMarketOrderValueSourceFactory;
            _positionPrototypeFactory = positionPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            // This field is assigned last, out of parameter order. The constructor only copies
            // references, so the order of the assignments has no effect.
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Each call builds a fresh view model around the given contexts; isSignalLink is passed
        /// through as given.
        /// </summary>
        public INewMarketOrderTabViewModel Create(IContext<TradeSide> tradeSideContext, 
        ISymbolContext symbolContext, 
        ISizeContext sizeContext, 
        ICommentContext commentContext, 
        IEntryPriceContext entryPriceContext, 
        IOrderExpiryContext orderExpiryContext, 
        IStopLossContext stopLossContext, 
        ITakeProfitContext takeProfitContext, 
        IStopLimitRangeContext stopLimitRangeContext, bool 
        isSignalLink, 
        IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext)
        {
            // Arguments are positional. The per-form contexts and isSignalLink come first and the
            // stored services follow, with afterPlaceOrderNavigationActionContext placed between
            // the place-order button factory and the position prototype factory. Adding or
            // reordering a dependency means changing the field, the constructor and this argument
            // list in step with NewMarketOrderTabViewModel's constructor.
            return new NewMarketOrderTabViewModel(tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, orderExpiryContext, stopLossContext, takeProfitContext, stopLimitRangeContext, isSignalLink, _digitsInfoValueSourceFactory, _symbolSelectorViewModelFactory, _marketRangeViewModelFactory, _takeProfitViewModelFactory, _stopLossViewModelFactory, _spotQuoteSubscriptionManager, _symbolQuotesViewModelFactory, _priceDeviationValueSourceFactory, _symbolStatusContextValueSourceFactory, _dailyChangeValueSourceFactory, _serverCommunicator, _activateAccountService, _tradeCommandFactory, _tradingCommandService, _brokerSpecificStringsProvider, _sizeWithExpectedMarginViewModelFactory, _navigationCommandFactory, _symbolDailyChangeHighLowDescriptionValueSourceFactory, _afterOrderPlaceNavigationService, _placeOrderButtonDescriptionForMarketOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, _positionPrototypeFactory, _highlightedChartPriceScrollableItemsRepository, _tabletFullScreenChartContext, _validationAdapterFactory, _signalDeepLinkCreator, _shareLinkService, _mobileRelayCommandFactory);
        }
    }
}
