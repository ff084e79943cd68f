/*
 * Builds the view model for the limit pending-order tab from two sources: a fixed set of
 * thirty-one dependencies, and the contexts supplied for each screen. The dependencies arrive
 * through the constructor and are stored in readonly fields. Each later Create call merges them
 * with the caller's contexts and the isSignalLink flag into a new NewLimitPendingOrderTabViewModel
 * of forty-two positional arguments. The constructor must finish before Create is called. Nothing
 * here calls any dependency or validates any argument. This class only gathers objects and
 * forwards them.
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
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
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

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    /// <summary>
    /// Every field is set once in the constructor and only read by Create, so each view model built
    /// by one instance of this factory gets the same dependency objects.
    /// </summary>
    [Export(InstanceKind.CreateNew, typeof(INewLimitPendingOrderTabViewModelFactory))]
    public sealed class NewLimitPendingOrderTabViewModelFactory : INewLimitPendingOrderTabViewModelFactory
    {
        /// <summary>
        /// Fields are readonly and grouped apart from the constructor's parameter order. Adding a
        /// dependency means touching the field list, constructor, assignments and Create call
        /// together.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// Not to be confused with Create's afterPlaceOrderNavigationActionContext parameter. This
        /// service is shared by every view model, while that context comes with each call. In
        /// Create the service is argument 31, and the context is argument 33.
        /// </summary>
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        /// <summary>
        /// Handed on as argument 26 of the view model. The factory never reads any strings from it.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// Passed as argument 38, after the quote auto-subscriber factory and before the validation
        /// adapter factory.
        /// </summary>
        private readonly ICanExecutePendingOrderCalculatorFactory _canExecutePendingOrderCalculatorFactory;
        /// <summary>
        /// Takes a value source of nullable PriceDeviation as input. Its product therefore depends
        /// on a deviation source, which the factory may not have. Argument 20, right after the
        /// price deviation source factory, whose product type is not shown here.
        /// </summary>
        private readonly IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        /// <summary>
        /// This is the first of five IFactory fields keyed by ISymbolContext. Each is forwarded as
        /// a factory, not as a built product, so nothing is created for the symbol at construction
        /// or Create time. It becomes argument 11, the first one after isSignalLink.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        /// <summary>
        /// Argument 13. Separate from Create's entryPriceContext, which is per call and is argument
        /// 5.
        /// </summary>
        private readonly IEntryPriceViewModelFactory _entryPriceViewModelFactory;
        /// <summary>
        /// One repository instance reaches every view model this factory builds. Passed as argument
        /// 35.
        /// </summary>
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        /// <summary>
        /// This is the last parameter, the last field assigned and the last argument (42). Any
        /// dependency added after it must extend all three lists in step.
        /// </summary>
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        /// <summary>
        /// Argument 29, between the symbol status source factory and the daily-change high/low
        /// description factory.
        /// </summary>
        private readonly INavigationCommandFactory _navigationCommandFactory;
        /// <summary>
        /// Argument 22. Distinct from the trading command service, which is passed two positions
        /// later.
        /// </summary>
        private readonly IOrderCommandFactory _orderCommandFactory;
        /// <summary>
        /// Argument 34. It follows the per-call navigation action context, not the place-order
        /// button factory.
        /// </summary>
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        /// <summary>
        /// The input type, IOrderExpiryContext, matches Create's orderExpiryContext parameter. The
        /// view model therefore gets both a per-call expiry context (argument 8) and this factory
        /// (argument 14).
        /// </summary>
        private readonly IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> _pendingOrderExpiryViewModelFactory;
        /// <summary>
        /// Argument 32. It is the stored dependency placed immediately before the one per-call
        /// context that sits among the dependencies.
        /// </summary>
        private readonly IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory _placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
        /// <summary>
        /// Argument 19. Its name, like the daily-change factory's input, refers to price deviation,
        /// but this file never links the two objects.
        /// </summary>
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        /// <summary>
        /// A single communicator object is shared by all view models from this factory instance.
        /// Passed as argument 25.
        /// </summary>
        private readonly IServerCommunicator _serverCommunicator;
        /// <summary>
        /// Passed as argument 41. It comes after the signal deep-link creator and before the relay
        /// command factory.
        /// </summary>
        private readonly IShareLinkService _shareLinkService;
        /// <summary>
        /// Argument 40. Create also forwards the per-call isSignalLink flag as argument 10. This
        /// file does not show how the two are combined.
        /// </summary>
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        /// <summary>
        /// Argument 27. Create's sizeContext is passed separately, as argument 3.
        /// </summary>
        private readonly ISizeWithExpectedMarginViewModelFactory _sizeWithExpectedMarginViewModelFactory;
        /// <summary>
        /// This is a factory keyed by ISymbolContext, unlike the subscription manager below, which
        /// is one shared object. Passed as argument 37.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> _spotQuotesAutoSubscriberPerDependencyFactory;

        /// <summary>
        /// Argument 17. Because it is not a factory, every view model from this instance receives
        /// the same manager.
        /// </summary>
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        /// <summary>
        /// These two factory types are written with the ProtectionFactories.PendingOrder prefix,
        /// here and in the constructor, so the field and parameter types stay identical.
        /// </summary>
        private readonly ProtectionFactories.PendingOrder.INewPendingOrderStopLossViewModelFactory _stopLossViewModelFactory;
        /// <summary>
        /// Argument 30. The fifth ISymbolContext-keyed factory, coming right after the navigation
        /// command factory.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionValueSourceFactory;
        /// <summary>
        /// Declared through an interface, not IFactory. Passed as argument 18, right after the
        /// subscription manager.
        /// </summary>
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        /// <summary>
        /// Argument 12. It is keyed by ISymbolContext, just as Create's symbolContext argument (2)
        /// is typed.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
        /// <summary>
        /// Argument 28. Its field name differs from its product type name, so search by type when
        /// tracing it.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusContextValueSourceFactory;
        /// <summary>
        /// A context object held by the factory, not supplied per call. All view models built here
        /// share it. Argument 36.
        /// </summary>
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        /// <summary>
        /// Written with the namespace prefix, like the stop-loss factory. Take profit comes before
        /// stop loss in the parameters, assignments and arguments (15, then 16).
        /// </summary>
        private readonly ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        /// <summary>
        /// Argument 24, between the activate-account service and the server communicator.
        /// </summary>
        private readonly ITradingCommandService _tradingCommandService;
        /// <summary>
        /// Argument 21, right after the daily-change value source factory.
        /// </summary>
        private readonly IUserTimeService _userTimeService;
        /// <summary>
        /// Argument 39. In the argument list it is the third from the end, followed by the
        /// deep-link creator and the share-link service.
        /// </summary>
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// This parameter order matches neither the field declarations nor the view model's
        /// argument order. Fields are assigned by name, so reordering parameters here leaves
        /// unchanged what the view model receives.
        /// </summary>
        public NewLimitPendingOrderTabViewModelFactory(
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            IEntryPriceViewModelFactory entryPriceViewModelFactory,
            IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
            ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
            ProtectionFactories.PendingOrder.INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IUserTimeService userTimeService,
            IOrderCommandFactory orderCommandFactory,
            IActivateAccountService activateAccountService,
            ITradingCommandService tradingCommandService,
            IServerCommunicator serverCommunicator,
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
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            // Assignments follow the parameter order so that a dropped line is easy to spot. Any
            // field left unassigned stays null and is still passed to the view model.
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            // The second assignment, matching the second parameter, as the order rule above
            // requires.
            _symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
            _entryPriceViewModelFactory = entryPriceViewModelFactory;
            _pendingOrderExpiryViewModelFactory = pendingOrderExpiryViewModelFactory;
            // Take profit is assigned before stop loss, which matches both the parameter order and
            // Create's argument order.
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _stopLossViewModelFactory = stopLossViewModelFactory;
            // The subscription manager is stored as given. It is not wrapped or subscribed here.
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _userTimeService = userTimeService;
            _orderCommandFactory = orderCommandFactory;
            _activateAccountService = activateAccountService;
            _tradingCommandService = tradingCommandService;
            _serverCommunicator = serverCommunicator;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
            _symbolStatusContextValueSourceFactory = symbolStatusContextValueSourceFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _symbolDailyChangeHighLowDescriptionValueSourceFactory = symbolDailyChangeHighLowDescriptionValueSourceFactory;
            // The service is stored here. The per-call navigation action context has no field; it
            // goes straight from Create's parameter to the view model.
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _placeOrderButtonDescriptionForPendingOrderValueSourceFactory = placeOrderButtonDescriptionForPendingOrderValueSourceFactory;
            _orderPrototypeFactory = orderPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _spotQuotesAutoSubscriberPerDependencyFactory = spotQuotesAutoSubscriberPerDependencyFactory;
            _canExecutePendingOrderCalculatorFactory = canExecutePendingOrderCalculatorFactory;
            _validationAdapterFactory = validationAdapterFactory;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;
            // This parameter shares a source line with the share-link parameter, so check for it
            // when counting parameters against fields.
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Every call returns a new view model over the given contexts. The contexts are passed on
        /// as they are, so any caller that passes the same context objects twice gets view models
        /// sharing that state.
        /// </summary>
        public INewLimitPendingOrderTabViewModel Create(
            IContext<Domain.Traders.TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            EntryPrices.IEntryPriceContext entryPriceContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext)
        {
            // Arguments are positional and must follow the view model's constructor order. The
            // per-screen contexts and isSignalLink come first. The stored dependencies follow,
            // with afterPlaceOrderNavigationActionContext placed among them after the place-order
            // button factory rather than beside the other contexts.
            return new NewLimitPendingOrderTabViewModel(
                tradeSideContext,
                symbolContext,
                sizeContext,
                commentContext,
                entryPriceContext,
                stopLossContext,
                takeProfitContext,
                orderExpiryContext,
                stopLimitRangeContext,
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
