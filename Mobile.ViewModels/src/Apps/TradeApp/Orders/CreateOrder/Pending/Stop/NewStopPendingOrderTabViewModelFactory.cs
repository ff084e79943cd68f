/*
 * Builds order-entry tab view models for stop pending orders. The container calls the constructor
 * once with the shared services, and each one is kept in a readonly field. Create joins those
 * services with one tab's contexts and passes all of them, by position, to a new
 * NewStopPendingOrderTabViewModel. The factory holds no state beyond these references, so two
 * Create calls differ only in the contexts, flag and navigation context they are given.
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
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    /// <summary>
    /// The container registers this type under INewStopPendingOrderTabViewModelFactory, so callers
    /// get it by asking for the interface.
    /// </summary>
    [Export(typeof(INewStopPendingOrderTabViewModelFactory))]
    public sealed class NewStopPendingOrderTabViewModelFactory : INewStopPendingOrderTabViewModelFactory
    {
        /// <summary>
        /// These fields hold services shared by every tab this factory builds. Only the contexts,
        /// the signal-link flag and the after-place navigation context given to Create belong to a
        /// single tab.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// This service is shared by all tabs. It differs from the
        /// afterPlaceOrderNavigationActionContext that Create receives for each tab, despite the
        /// similar name. In Create's argument list the two sit two places apart, with the
        /// place-order button description factory between them.
        /// </summary>
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        /// <summary>
        /// Create only passes this provider on. The stop-limit tab in this document reads its Title
        /// from a provider of the same type, so tab titles can come from here rather than from a
        /// fixed string.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// This field stores a factory, not a calculator, so this class never builds or shares a
        /// calculator itself. Whatever the tab creates from it belongs to that tab.
        /// </summary>
        private readonly ICanExecutePendingOrderCalculatorFactory _canExecutePendingOrderCalculatorFactory;
        /// <summary>
        /// Its input is a nullable price-deviation value source, not a symbol context. The tab must
        /// already have such a source before this factory can give it a daily-change view model.
        /// </summary>
        private readonly IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        /// <summary>
        /// This is the first of several factories keyed by ISymbolContext. They take the symbol at
        /// call time instead of holding one, so one factory instance can serve every tab this class
        /// builds, whatever symbol each tab shows.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IEntryPriceViewModelFactory _entryPriceViewModelFactory;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        /// <summary>
        /// This factory is keyed by IOrderExpiryContext, the same type as Create's
        /// orderExpiryContext parameter. The tab can therefore build its expiry view model from the
        /// context the caller supplied.
        /// </summary>
        private readonly IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> _pendingOrderExpiryViewModelFactory;
        private readonly IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory _placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        private readonly ISizeWithExpectedMarginViewModelFactory _sizeWithExpectedMarginViewModelFactory;
        /// <summary>
        /// This auto-subscriber factory is keyed by symbol context, while the subscription manager
        /// below is one instance. Every tab built here shares that manager but can get its own
        /// subscriber.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> _spotQuotesAutoSubscriberPerDependencyFactory;
        /// <summary>
        /// This is one manager instance handed to every tab built here. Subscriptions made by
        /// different tabs therefore all go through the same object.
        /// </summary>
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly INewPendingOrderStopLossViewModelFactory _stopLossViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionValueSourceFactory;
        /// <summary>
        /// The field's type is the factory interface named thread-safe. The factory stores it and
        /// passes it to the tab without calling it.
        /// </summary>
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        /// <summary>
        /// This context is held by the factory, unlike the contexts given to Create. Every tab
        /// built here therefore receives the same instance, and a change made through it is seen by
        /// all of them.
        /// </summary>
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly INewPendingOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        /// <summary>
        /// Create passes this service and the server communicator on as they are. This class sends
        /// nothing to the server itself.
        /// </summary>
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// This validation adapter factory is the only validation-related dependency stored here.
        /// Create passes no validator of its own to the tab.
        /// </summary>
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// Each dependency is captured once here and passed on unchanged by Create. A new
        /// dependency of the tab view model needs a parameter here, a field and a matching argument
        /// in Create.
        /// </summary>
        public NewStopPendingOrderTabViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IEntryPriceViewModelFactory entryPriceViewModelFactory, IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
            INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory, INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory, IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IUserTimeService userTimeService, IOrderCommandFactory orderCommandFactory, IActivateAccountService activateAccountService, ITradingCommandService tradingCommandService,
            IServerCommunicator serverCommunicator, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory, INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory placeOrderButtonDescriptionForPendingOrderValueSourceFactory, IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository, ITabletFullScreenChartContext tabletFullScreenChartContext,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory, ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IValidationAdapterFactory validationAdapterFactory, ISignalDeepLinkCreator signalDeepLinkCreator, IShareLinkService shareLinkService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            // These assignments follow the constructor's parameter order, not the alphabetical
            // order of the field declarations, so a skipped line is easy to miss. A readonly field
            // that is never assigned stays null, and Create would forward that null without
            // complaint.
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            _entryPriceViewModelFactory = entryPriceViewModelFactory;
            _pendingOrderExpiryViewModelFactory = pendingOrderExpiryViewModelFactory;
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _stopLossViewModelFactory = stopLossViewModelFactory;
            // This is one shared manager instance. Assigning it here means every tab from this
            // factory receives the same object.
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            // This is the factory keyed by a price-deviation value source. Its type differs from
            // every other field's type, so assigning it to the wrong field would not compile.
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _userTimeService = userTimeService;
            _orderCommandFactory = orderCommandFactory;
            _activateAccountService = activateAccountService;
            _tradingCommandService = tradingCommandService;
            _serverCommunicator = serverCommunicator;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            // This is the size-with-margin factory. Like the others, it is stored without any null
            // check, so a null from the container only surfaces when the tab uses it.
            _sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _symbolDailyChangeHighLowDescriptionValueSourceFactory = symbolDailyChangeHighLowDescriptionValueSourceFactory;
            // This stores the shared after-place navigation service. The per-tab navigation action
            // context is never stored on the factory; it exists only as a Create argument.
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _placeOrderButtonDescriptionForPendingOrderValueSourceFactory = placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
            _orderPrototypeFactory = orderPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            // The tablet chart context is captured once here. Every later Create call forwards
            // this same instance, unlike the contexts the caller supplies.
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _spotQuotesAutoSubscriberPerDependencyFactory = spotQuotesAutoSubscriberPerDependencyFactory;
            _canExecutePendingOrderCalculatorFactory = canExecutePendingOrderCalculatorFactory;
            _validationAdapterFactory = validationAdapterFactory;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            // After this line every field is set. The object never changes again, so Create only
            // reads fields and calls to it do not depend on one another.
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Each call builds a new tab and nothing is cached. Two calls with the same contexts give
        /// two view models that share those contexts, so a change made in one tab reaches the
        /// other. The stop-limit range context is required even for a stop tab because it goes
        /// straight to that view model's constructor.
        /// </summary>
        public INewStopPendingOrderTabViewModel Create(IContext<Mobile.Domain.Traders.TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext,
                                                       ICommentContext commentContext, IEntryPriceContext entryPriceContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext,
                                                       IOrderExpiryContext orderExpiryContext, IStopLimitRangeContext stopLimitRangeContext, bool isSignalLink,
                                                       IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext)
        {
            // The arguments are positional and must follow the constructor's parameter order. The
            // per-tab contexts and isSignalLink come first. afterPlaceOrderNavigationActionContext
            // is not with them: it sits among the services, right after the place-order button
            // description factory. Moving it would break the match with the constructor.
            return new NewStopPendingOrderTabViewModel(tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext,
                                                       stopLossContext, takeProfitContext, orderExpiryContext, stopLimitRangeContext, isSignalLink, _digitsInfoValueSourceFactory, _symbolSelectorViewModelFactory,
                                                       _entryPriceViewModelFactory, _pendingOrderExpiryViewModelFactory, _takeProfitViewModelFactory,
                                                       _stopLossViewModelFactory, _spotQuoteSubscriptionManager, _symbolQuotesViewModelFactory,
                                                       _priceDeviationValueSourceFactory, _dailyChangeValueSourceFactory, _userTimeService, _orderCommandFactory,
                                                       _activateAccountService, _tradingCommandService, _serverCommunicator, _brokerSpecificStringsProvider,
                                                       _sizeWithExpectedMarginViewModelFactory, _symbolStatusContextValueSourceFactory,
                                                       _navigationCommandFactory, _symbolDailyChangeHighLowDescriptionValueSourceFactory, _afterOrderPlaceNavigationService,
                                                       _placeOrderButtonDescriptionForPendingOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, _orderPrototypeFactory,
                                                       _highlightedChartPriceScrollableItemsRepository, _tabletFullScreenChartContext, _spotQuotesAutoSubscriberPerDependencyFactory,
                                                       _canExecutePendingOrderCalculatorFactory,
                                                       _validationAdapterFactory, _signalDeepLinkCreator, _shareLinkService, _mobileRelayCommandFactory);
        }
    }
}
