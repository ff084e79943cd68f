/*
 * Configures the shared pending-order tab for limit orders. The constructor forwards every
 * dependency and per-tab context to NewPendingOrderTabBaseViewModel, together with
 * PendingOrderType.Limit and EmptyValidator.Instance, so the base supplies the tab's behaviour.
 * This class fills in only the tab's identity and the order command. The identity members
 * (analytics screen id, tab kind, broker-specific title) are read-only overrides.
 * CreatePendingOrderCommand is the override through which the base obtains a limit-order command
 * from the order command factory. The broker string provider is handed to the base and also kept
 * here for the title.
 */
using System;
using Core.Container;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Time;
using Mobile.Domain.Trade;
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

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    /// <summary>
    /// Implements INewLimitPendingOrderTabViewModel on top of the shared pending-order base. Being
    /// sealed, its overrides cannot be changed further down the hierarchy.
    /// </summary>
    public sealed class NewLimitPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewLimitPendingOrderTabViewModel
    {
        /// <summary>
        /// Stored because Title reads LimitOrderTabTitle from it on each access rather than caching
        /// the string.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

        /// <summary>
        /// The first ten parameters (trade side, symbol, size, comment, entry price, stop loss,
        /// take profit, expiry, stop-limit range, isSignalLink) describe this tab's state, and the
        /// rest are services and factories; all are forwarded unchanged to the base. Limit orders
        /// get EmptyValidator.Instance in the validator slot, so no tab-specific validation rules
        /// are added here. The stop-limit factory in this document supplies a per-symbol validator
        /// factory instead.
        /// </summary>
        public NewLimitPendingOrderTabViewModel(IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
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
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext,
            IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(PendingOrderType.Limit,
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
                digitsInfoValueSourceFactory,
                symbolSelectorViewModelFactory,
                entryPriceViewModelFactory,
                pendingOrderExpiryViewModelFactory,
                takeProfitViewModelFactory,
                stopLossViewModelFactory,
                spotQuoteSubscriptionManager,
                symbolQuotesViewModelFactory,
                priceDeviationValueSourceFactory,
                dailyChangeValueSourceFactory,
                userTimeService,
                orderCommandFactory,
                activateAccountService,
                tradingCommandService,
                serverCommunicator,
                EmptyValidator.Instance,
                sizeWithExpectedMarginViewModelFactory,
                symbolStatusValueSourceFactory,
                navigationCommandFactory,
                symbolDailyChangeHighLowDescriptionValueSourceFactory,
                afterOrderPlaceNavigationService,
                placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
                afterPlaceOrderNavigationActionContext,
                brokerSpecificStringsProvider,
                orderPrototypeFactory,
                highlightedChartPriceScrollableItemsRepository,
                tabletFullScreenChartContext,
                spotQuotesAutoSubscriberPerDependencyFactory,
                canExecutePendingOrderCalculatorFactory,
                validationAdapterFactory,
                signalDeepLinkCreator,
                shareLinkService,
                mobileRelayCommandFactory)
        {
            // This runs only after the base constructor has finished. Title must not be read
            // during base construction, because _brokerSpecificStringsProvider is still null then
            // and the call would throw.
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        }

        /// <summary>
        /// Fixed screen identifier reported for this tab; it does not vary with trade side or
        /// symbol.
        /// </summary>
        public override string AnalyticScreenId => "NewPendingLimitOrder";

        /// <summary>
        /// Marks this tab as the limit entry among the create-order tabs, matching the
        /// PendingOrderType.Limit given to the base.
        /// </summary>
        public override CreateOrderTabKind TabKind => CreateOrderTabKind.Limit;

        /// <summary>
        /// The text comes wholly from the provider, with no formatting or fallback added here.
        /// </summary>
        public override string Title => _brokerSpecificStringsProvider.LimitOrderTabTitle;

        /// <summary>
        /// Overrides the base's command-building step. The arguments arrive already resolved to
        /// concrete values (symbol, size, quote price, side, optional expiration and protections),
        /// so this method only chooses the limit variant of the factory call.
        /// </summary>
        protected override ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory,
            string methodName,
            Domain.Symbols.ISymbol symbol,
            Domain.Sizes.Size size,
            Domain.Symbols.Quotes.Quote quotePrice,
            TradeSide tradeSide,
            DateTime? expiration,
            Domain.Trading.Protection.OrderTriggerMethod? stopTriggerMethod,
            Domain.Trading.Protection.IStopLoss stopLossProtection,
            Domain.Protection.TakeProfitProtection? takeProfitProtection)
        {
            // The comment is read from the inherited Comment property rather than from a
            // parameter, so the command carries whatever Comment holds at that moment. A null
            // expiration or take-profit is passed through unchanged.
            return orderCommandFactory.CreateLimitPendingOrderCommand(methodName,
                symbol,
                size,
                quotePrice,
                tradeSide,
                expiration,
                Comment,
                stopLossProtection,
                takeProfitProtection);
        }
    }
}
