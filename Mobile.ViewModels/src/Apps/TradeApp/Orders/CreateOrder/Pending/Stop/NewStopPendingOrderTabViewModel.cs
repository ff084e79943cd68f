/*
 * Stop-order tab of the pending order creation screen. It reuses the common pending-order base
 * view model and fixes only what differs for a stop order: the order type passed to the base, the
 * tab kind, the analytics screen id, the title and the command built when the order is placed.
 * Every context and factory the constructor receives goes straight through to the base, which owns
 * all shared behaviour.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Time;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Controls.Base;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Chart.Tablet;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;

public sealed class NewStopPendingOrderTabViewModel : NewPendingOrderTabBaseViewModel, INewStopPendingOrderTabViewModel
{
    /// <summary>
    /// Kept only so Title can read the stop-order tab text, and also handed to the base.
    /// </summary>
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;

    /// <summary>
    /// Forwards each argument to the base in the base's parameter order. PendingOrderType.Stop is
    /// added at the front, and EmptyValidator.Instance takes the validator slot, so this tab adds
    /// no model-level rules of its own. Because many parameters share interface types, reordering
    /// them here would compile but would wire the wrong dependency.
    /// </summary>
    public NewStopPendingOrderTabViewModel(
        IContext<TradeSide> tradeSideContext,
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
        IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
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
        : base(
            PendingOrderType.Stop,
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
        _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
    }

    /// <summary>
    /// Fixed identifier reported for this screen, the same for every instance.
    /// </summary>
    public override string AnalyticScreenId => "NewPendingStopOrder";

    public override CreateOrderTabKind TabKind => CreateOrderTabKind.Stop;

    /// <summary>
    /// Read from the provider on each access rather than cached, so it follows whatever text the
    /// provider returns at that moment.
    /// </summary>
    public override string Title => _brokerSpecificStringsProvider.StopOrderTabTitle;

    /// <summary>
    /// The base supplies the values gathered from its contexts, and this override only chooses the
    /// stop-order factory method. Nullable expiration, trigger method and protection values are
    /// forwarded unchanged.
    /// </summary>
    protected override ICreatePendingOrderCommand CreatePendingOrderCommand(
        IOrderCommandFactory orderCommandFactory,
        string methodName,
        ISymbol symbol,
        Size size,
        Quote quotePrice,
        TradeSide tradeSide,
        DateTime? expiration,
        OrderTriggerMethod? stopTriggerMethod,
        IStopLoss? stopLoss,
        TakeProfitProtection? takeProfitProtection)
    {
        // The factory's argument order differs from this method's: stopTriggerMethod comes before
        // tradeSide, and Comment is taken from the tab's own property, not from a parameter.
        // methodName and Comment are both strings, so swapping them would still compile.
        return orderCommandFactory.CreateStopPendingOrderCommand(
            methodName,
            symbol,
            size,
            quotePrice,
            stopTriggerMethod,
            tradeSide,
            expiration,
            Comment,
            stopLoss,
            takeProfitProtection);
    }
}
