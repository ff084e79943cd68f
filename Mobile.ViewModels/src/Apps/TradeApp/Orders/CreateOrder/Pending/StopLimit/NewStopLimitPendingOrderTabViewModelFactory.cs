/*
 * Builds stop-limit pending-order tab view models for the dependency container. The container
 * injects the long-lived services and factories once through the constructor, which stores them in
 * read-only fields. Each call to Create pairs those shared fields with the caller's per-tab
 * contexts, the signal-link flag and the after-placement navigation context, and constructs a new
 * NewStopLimitPendingOrderTabViewModel. The limit tab passes EmptyValidator.Instance to its base.
 * The stop-limit tab is instead handed a factory that maps a symbol context to an
 * INewStopLimitPendingOrderTabViewModelValidator.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Time;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    /// <summary>
    /// Registers this class with the container as the implementation of
    /// INewStopLimitPendingOrderTabViewModelFactory. No InstanceKind is given, unlike the
    /// validator's PerDependency export, so its lifetime follows the container's default.
    /// </summary>
    [Export(typeof(INewStopLimitPendingOrderTabViewModelFactory))]
    public sealed class NewStopLimitPendingOrderTabViewModelFactory : INewStopLimitPendingOrderTabViewModelFactory
    {
        /// <summary>
        /// The fields below are assigned once in the constructor and never changed, so every tab
        /// built by Create shares the same service and factory instances. Per-tab state is never
        /// stored here, which lets one factory instance serve any number of tabs.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ICanExecutePendingOrderCalculatorFactory _canExecutePendingOrderCalculatorFactory;
        /// <summary>
        /// Maps a per-dependency source of nullable price deviation to the daily-change view model;
        /// it is passed through to each tab without being invoked here.
        /// </summary>
        private readonly IFactory<IValueSourcePerDependency<Domain.Symbols.Quotes.ValueSources.PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IEntryPriceViewModelFactory _entryPriceViewModelFactory;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        private readonly IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> _pendingOrderExpiryViewModelFactory;
        private readonly IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory _placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly ISizeWithExpectedMarginViewModelFactory _sizeWithExpectedMarginViewModelFactory;
        private readonly IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> _spotQuotesAutoSubscriberPerDependencyFactory;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly INewPendingOrderStopLossViewModelFactory _stopLossViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionValueSourceFactory;
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        /// <summary>
        /// Named differently from the limit tab's symbolStatusValueSourceFactory parameter, but it
        /// has the same type, IFactory&lt;ISymbolContext, ISymbolStatusValueSource&gt;.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly INewPendingOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IUserTimeService _userTimeService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;
        /// <summary>
        /// Despite its name, this holds a factory from ISymbolContext to a validator, not a
        /// validator, and it is passed to each tab as is. The validator type itself is exported
        /// with InstanceKind.PerDependency.
        /// </summary>
        private readonly IFactory<ISymbolContext, INewStopLimitPendingOrderTabViewModelValidator> _validator;

        /// <summary>
        /// The constructor performs no null checks. A null dependency is stored as is, and Create
        /// passes it on unchanged to the view model's constructor.
        /// </summary>
        public NewStopLimitPendingOrderTabViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IEntryPriceViewModelFactory entryPriceViewModelFactory,
            IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
            INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
            INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<IValueSourcePerDependency<Domain.Symbols.Quotes.ValueSources.PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IUserTimeService userTimeService,
            IOrderCommandFactory orderCommandFactory,
            IActivateAccountService activateAccountService,
            ITradingCommandService tradingCommandService,
            IServerCommunicator serverCommunicator,
            IFactory<ISymbolContext, INewStopLimitPendingOrderTabViewModelValidator> validatorFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
            IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            // Plain field assignment in parameter order; nothing is created, called or subscribed
            // here, so building the factory has no side effects.
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            _entryPriceViewModelFactory = entryPriceViewModelFactory;
            _pendingOrderExpiryViewModelFactory = pendingOrderExpiryViewModelFactory;
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _stopLossViewModelFactory = stopLossViewModelFactory;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _userTimeService = userTimeService;
            _orderCommandFactory = orderCommandFactory;
            _activateAccountService = activateAccountService;
            _tradingCommandService = tradingCommandService;
            _serverCommunicator = serverCommunicator;
            // Stored without being called, because no symbol context exists until Create is called
            // for a particular tab.
            _validator = validatorFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _symbolDailyChangeHighLowDescriptionValueSourceFactory = symbolDailyChangeHighLowDescriptionValueSourceFactory;
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _placeOrderButtonDescriptionForPendingOrderValueSourceFactory = placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
            _orderPrototypeFactory = orderPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            // The constructor takes the can-execute calculator factory before the spot-quote
            // auto-subscriber factory. Create passes them in the reverse order, so their positions
            // have to be checked against the view model's constructor and not against this list.
            _canExecutePendingOrderCalculatorFactory = canExecutePendingOrderCalculatorFactory;
            _spotQuotesAutoSubscriberPerDependencyFactory = spotQuotesAutoSubscriberPerDependencyFactory;
            _validationAdapterFactory = validationAdapterFactory;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Everything that varies per tab arrives here: the trade-side, symbol, size, comment,
        /// entry-price, stop-limit-range, stop-loss, take-profit and expiry contexts, the
        /// signal-link flag and afterPlaceOrderNavigationActionContext. Nothing is cached, so each
        /// call returns a new view model. Context objects passed to two calls are shared by
        /// reference between the resulting tabs.
        /// </summary>
        public INewStopLimitPendingOrderTabViewModel Create(IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IStopLimitRangeContext stopLimitRangeContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            bool isSignalLink,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext)
        {
            // Arguments are positional. The per-tab contexts come first, with
            // stopLimitRangeContext right after entryPriceContext (the limit tab takes it after
            // orderExpiryContext), followed by the stored services.
            // afterPlaceOrderNavigationActionContext is the only caller-supplied argument placed
            // among the fields, between the place-order button factory and the order prototype
            // factory.
            return new NewStopLimitPendingOrderTabViewModel(tradeSideContext,
                symbolContext,
                sizeContext,
                commentContext,
                entryPriceContext,
                stopLimitRangeContext,
                stopLossContext,
                takeProfitContext,
                orderExpiryContext,
                isSignalLink,
                _digitsInfoValueSourceFactory,
                _symbolSelectorViewModelFactory,
                _entryPriceViewModelFactory,
                _pendingOrderExpiryViewModelFactory,
                _takeProfitViewModelFactory,
                _stopLossViewModelFactory,
                _spotQuoteSubscriptionManager,
                _symbolQuotesViewModelFactory,
                _priceDeviationValueSourceFactory,
                _dailyChangeValueSourceFactory,
                _userTimeService,
                _orderCommandFactory,
                _activateAccountService,
                _tradingCommandService,
                _serverCommunicator,
                _validator,
                _brokerSpecificStringsProvider,
                _sizeWithExpectedMarginViewModelFactory,
                _symbolStatusContextValueSourceFactory,
                _navigationCommandFactory,
                _symbolDailyChangeHighLowDescriptionValueSourceFactory,
                _afterOrderPlaceNavigationService,
                _placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
                afterPlaceOrderNavigationActionContext,
                _orderPrototypeFactory,
                _highlightedChartPriceScrollableItemsRepository,
                _tabletFullScreenChartContext,
                _spotQuotesAutoSubscriberPerDependencyFactory,
                _canExecutePendingOrderCalculatorFactory,
                _validationAdapterFactory,
                _signalDeepLinkCreator,
                _shareLinkService,
                _mobileRelayCommandFactory);
        }
    }
}
