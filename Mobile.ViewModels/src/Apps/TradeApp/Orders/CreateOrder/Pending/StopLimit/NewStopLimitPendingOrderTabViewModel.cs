/*
 * View model for the stop-limit tab of the new pending order screen. It hands its dependencies to
 * the shared pending-order tab base with the StopLimit order type and adds one value of its own: a
 * limit range that mirrors an IStopLimitRangeContext in both directions. That range is passed into
 * the stop-limit place-order command and copied onto the order prototype before sharing. The base
 * is built with EmptyValidator.Instance, and the constructor then swaps in a stop-limit validator
 * made for the symbol context. Dispose detaches the context handler before releasing the range
 * field and the base.
 */
using Core.Container;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Time;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Protection;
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
using Mobile.ViewModels.Instrumentation.Threading;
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
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    /// <summary>
    /// Stop-limit specialisation of the pending order tab; everything apart from the limit range,
    /// title, analytics id, command creation and the sharing tweak is inherited.
    /// </summary>
    public sealed class NewStopLimitPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewStopLimitPendingOrderTabViewModel 
    {
        /// <summary>
        /// Source of the tab title, read on every Title access rather than cached.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// Thread-safe holder for the limit range, seeded from the range context; its change
        /// callback writes the new value back into that context.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal> _limitRange;
        /// <summary>
        /// Shared range context kept in step with _limitRange; the same instance is also given to
        /// the base constructor.
        /// </summary>
        private readonly IStopLimitRangeContext _stopLimitRangeContext;

        /// <summary>
        /// Only EmptyValidator.Instance reaches the base constructor, so the tab has no real
        /// validation until SetValidator runs at the end of this body.
        /// </summary>
        public NewStopLimitPendingOrderTabViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext, 
                                                    ICommentContext commentContext, IEntryPriceContext entryPriceContext, IStopLimitRangeContext stopLimitRangeContext, 
                                                    IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext, IOrderExpiryContext orderExpiryContext, bool isSignalLink,
                                                    IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, 
                                                    IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory, 
                                                    IEntryPriceViewModelFactory entryPriceViewModelFactory, 
                                                    IFactory<IOrderExpiryContext, IPendingOrderExpiryViewModel> pendingOrderExpiryViewModelFactory,
                                                    INewPendingOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
                                                    INewPendingOrderStopLossViewModelFactory stopLossViewModelFactory, 
                                                    ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
                                                    IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory, 
                                                    IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory, 
                                                    IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
                                                    IUserTimeService userTimeService, IOrderCommandFactory orderCommandFactory, IActivateAccountService activateAccountService,
                                                    ITradingCommandService tradingCommandService, IServerCommunicator serverCommunicator,
                                                    IFactory<ISymbolContext, INewStopLimitPendingOrderTabViewModelValidator> validatorFactory,
                                                    IBrokerSpecificStringsProvider brokerSpecificStringsProvider, 
                                                    ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
                                                    IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
                                                    INavigationCommandFactory navigationCommandFactory,
                                                    IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
                                                    IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
                                                    IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory placeOrderButtonDescriptionForPendingOrderValueSourceFactory, 
                                                    IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, IOrderPrototypeFactory orderPrototypeFactory,
                                                    IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
                                                    ITabletFullScreenChartContext tabletFullScreenChartContext, 
                                                    IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
                                                    ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
                                                    IValidationAdapterFactory validationAdapterFactory, ISignalDeepLinkCreator signalDeepLinkCreator, IShareLinkService shareLinkService,
                                                    IMobileRelayCommandFactory mobileRelayCommandFactory) : 
            base(PendingOrderType.StopLimit, tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, stopLossContext, 
                 takeProfitContext, orderExpiryContext, stopLimitRangeContext, isSignalLink,
                 digitsInfoValueSourceFactory, symbolSelectorViewModelFactory, entryPriceViewModelFactory, pendingOrderExpiryViewModelFactory, takeProfitViewModelFactory,
                 stopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory,
                 dailyChangeValueSourceFactory, userTimeService, orderCommandFactory, activateAccountService,
                 tradingCommandService, serverCommunicator, EmptyValidator.Instance, sizeWithExpectedMarginViewModelFactory,
                 symbolStatusValueSourceFactory, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, afterOrderPlaceNavigationService,
                 placeOrderButtonDescriptionForPendingOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, brokerSpecificStringsProvider, 
                 orderPrototypeFactory, highlightedChartPriceScrollableItemsRepository, tabletFullScreenChartContext, spotQuotesAutoSubscriberPerDependencyFactory,
                 canExecutePendingOrderCalculatorFactory, validationAdapterFactory, signalDeepLinkCreator, shareLinkService, mobileRelayCommandFactory)
        {
            _stopLimitRangeContext = stopLimitRangeContext;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

            // The field starts from the context's current value and calls OnLimitRangeChanged when
            // it is set, which completes the direction from view model to context.
            _limitRange = MobileThreadSafeFields.CreateMutable(this,  _stopLimitRangeContext.Value, OnLimitRangeChanged);
            // Subscribing to the context completes the other direction, so a range set elsewhere
            // in the context shows up in LimitRange; Dispose removes this handler.
            _stopLimitRangeContext.ValueChanged += OnStopLimitRangeContextValueChanged;

            // The validator is built from the same symbol context the tab uses, making it specific
            // to stop-limit orders on that symbol.
            INewStopLimitPendingOrderTabViewModelValidator validator = validatorFactory.Create(symbolContext);
            // Calling SetValidator here replaces the EmptyValidator handed to the base, so
            // validation only becomes stop-limit specific once construction reaches this line.
            SetValidator(validator);
        }

        /// <summary>
        /// Identifier this screen reports to analytics; it is returned as a fixed string and does
        /// not depend on any state.
        /// </summary>
        public override string AnalyticScreenId => "NewPendingLimitOrder";

        /// <summary>
        /// Tells consumers of the base tab type which kind of create-order tab this is.
        /// </summary>
        public override CreateOrderTabKind TabKind => CreateOrderTabKind.StopLimit;
        public override string Title => _brokerSpecificStringsProvider.StopLimitOrderTabTitle;

        /// <summary>
        /// Limit range for the stop-limit order; reads and writes go through the thread-safe field,
        /// and a write is mirrored into the range context.
        /// </summary>
        public decimal LimitRange
        {
            get => _limitRange.Get();
            // nameof passes the property's name to the field along with the value, and it follows
            // the property if the property is renamed.
            set => _limitRange.Set(value, nameof(LimitRange));
        }

        /// <summary>
        /// Builds the place-order command from the values the base gathers (symbol, size, quote,
        /// side, expiry, trigger method, protections). It adds this tab's Comment and the current
        /// LimitRange, and uses the factory's stop-limit method instead of a generic pending-order
        /// one.
        /// </summary>
        protected override ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory, string methodName, Domain.Symbols.ISymbol symbol, Domain.Sizes.Size size, 
                                                                                Quote quotePrice, TradeSide tradeSide, DateTime? expiration, OrderTriggerMethod? stopTriggerMethod, 
                                                                                Domain.Trading.Protection.IStopLoss stopLoss, Domain.Protection.TakeProfitProtection? takeProfitProtection)
        {
            return orderCommandFactory.CreateStopLimitPendingOrderCommand(methodName, symbol, size, quotePrice, stopTriggerMethod, tradeSide, expiration, Comment, stopLoss, 
                                                                          takeProfitProtection, LimitRange);
        }

        /// <summary>
        /// The limit range is stored on the prototype as slippage in pips, and this happens before
        /// base.ShareOrder runs. For example, with LimitRange 5 the prototype holds 5 pips of
        /// slippage at the moment the base shares it.
        /// </summary>
        protected override void ShareOrder()
        {
            _orderPrototype.SetSlippageInPips(LimitRange);
            base.ShareOrder();
        }

        /// <summary>
        /// Pulls a context change into the view model; setting LimitRange goes through the field,
        /// which triggers OnLimitRangeChanged in turn.
        /// </summary>
        private void OnStopLimitRangeContextValueChanged()
        {
            LimitRange = _stopLimitRangeContext.Value;
        }

        /// <summary>
        /// Pushes the field's new value into the shared context, where other consumers of
        /// IStopLimitRangeContext can read it.
        /// </summary>
        private void OnLimitRangeChanged()
        {
            _stopLimitRangeContext.Value = LimitRange;
        }

        /// <summary>
        /// Unsubscribing comes first so a late context change cannot reach the field after it is
        /// disposed; base.Dispose runs last, after this class's own cleanup.
        /// </summary>
        public override void Dispose()
        {
            _stopLimitRangeContext.ValueChanged -= OnStopLimitRangeContextValueChanged;
            _limitRange.Dispose();
            base.Dispose();
        }
    }
}
