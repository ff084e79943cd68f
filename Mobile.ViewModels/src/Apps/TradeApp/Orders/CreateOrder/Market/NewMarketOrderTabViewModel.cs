/*
 * Adds a market-range option to the market-order tab: the base class keeps the whole placing flow,
 * and only the building of the order command is replaced. The range view model is created after
 * the base constructor has finished, registered for validation with the tab, and read only when an
 * order is placed. If the range is switched off, the base market command is built unchanged;
 * otherwise a range order priced from the symbol's base slippage price is built. The range view
 * model is disposed before the base class tears down its own parts.
 */
#nullable enable

using Mobile.Domain.Trade;
using Core.Container;
using Core.Tools.Performance;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Parameters;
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
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

/// <summary>
/// Sealed, so this override of CreateMarketOrderCommand is the last word on which order kind is
/// sent.
/// </summary>
public sealed class NewMarketOrderTabViewModel : NewMarketOrderTabViewModelBase, INewMarketOrderTabViewModel
{
    /// <summary>
    /// Every dependency except the range factory goes to the base constructor, which runs in full,
    /// including its symbol-dependent setup, before MarketRangeViewModel is assigned below.
    /// </summary>
    public NewMarketOrderTabViewModel(
        IContext<TradeSide> tradeSideContext,
        ISymbolContext symbolContext,
        ISizeContext sizeContext,
        ICommentContext commentContext,
        IEntryPriceContext entryPriceContext,
        IOrderExpiryContext orderExpiryContext,
        IStopLossContext stopLossContext,
        ITakeProfitContext takeProfitContext,
        IStopLimitRangeContext stopLimitRangeContext,
        bool isSignalLink,
        IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
        IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
        ICreateOrderMarketRangeViewModelFactory marketRangeViewModelFactory,
        IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
        IMarketOrderStopLossViewModelFactory stopLossViewModelFactory,
        ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
        IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
        IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
        IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
        IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel>
            dailyChangeValueSourceFactory,
        IServerCommunicator serverCommunicator,
        IActivateAccountService activateAccountService,
        ITradeCommandFactory tradeCommandFactory,
        ITradingCommandService tradingCommandService,
        IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
        ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
        INavigationCommandFactory navigationCommandFactory,
        IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource>
            symbolDailyChangeHighLowDescriptionValueSourceFactory,
        IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
        IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
        IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, 
        INewPositionPrototypeFactory positionPrototypeFactory, 
        IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
        ITabletFullScreenChartContext tabletFullScreenChartContext,
        IValidationAdapterFactory validationAdapterFactory,
        ISignalDeepLinkCreator signalDeepLinkCreator,
        IShareLinkService shareLinkService,
        IMobileRelayCommandFactory mobileRelayCommandFactory
    ) : base(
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
        digitsInfoValueSourceFactory,
        symbolSelectorViewModelFactory,
        takeProfitViewModelFactory,
        stopLossViewModelFactory,
        spotQuoteSubscriptionManager,
        symbolQuotesViewModelFactory,
        priceDeviationValueSourceFactory,
        symbolStatusValueSourceFactory,
        dailyChangeValueSourceFactory,
        serverCommunicator,
        activateAccountService,
        tradeCommandFactory,
        tradingCommandService,
        brokerSpecificStringsProvider,
        sizeWithExpectedMarginViewModelFactory,
        navigationCommandFactory,
        symbolDailyChangeHighLowDescriptionValueSourceFactory,
        afterOrderPlaceNavigationService,
        placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
        afterPlaceOrderNavigationActionContext,
        positionPrototypeFactory,
        highlightedChartPriceScrollableItemsRepository,
        tabletFullScreenChartContext,
        validationAdapterFactory,
        signalDeepLinkCreator,
        shareLinkService,
        mobileRelayCommandFactory
    )
    {
        // The timer is disposed when the constructor body ends, so it measures only the lines
        // below and not the base constructor.
        using var timer = SystemTrace.Measure(() => $"{nameof(NewMarketOrderTabViewModel)} ctor");

        // The range view model gets the same trade-side and size contexts the tab uses, so it sees
        // the same side and size the order will be built from.
        MarketRangeViewModel = marketRangeViewModelFactory.Create(SymbolContext, tradeSideContext, sizeContext);

        // Registering the range as a validation child ties its errors into the tab; RefreshErrors
        // then checks its starting value right away instead of waiting for the first edit.
        AddChildrenForValidation(MarketRangeViewModel);
        MarketRangeViewModel.RefreshErrors();
    }

    /// <summary>
    /// Assigned once in the constructor and read on every place-order call.
    /// </summary>
    public IMarketRangeViewModel MarketRangeViewModel { get; }

    /// <summary>
    /// Constant, so the range control is shown on this tab whatever its enabled state.
    /// </summary>
    public bool IsMarketRangeVisible => true;

    /// <summary>
    /// Picks the order kind at placing time. With the range off, it returns exactly the base market
    /// command, including the base class's AddMarketOrderParameters hook. With the range on, it
    /// builds a range order, which does not go through that hook.
    /// </summary>
    protected override IMarketOrderCommand CreateMarketOrderCommand(
        string methodName,
        TradeSide tradeSide,
        ISymbol symbol,
        Size size,
        RelativeStopLoss? stopLoss,
        decimal? takeProfit
    )
    {
        // Read before the enabled check; it is used only on the range path.
        decimal range = MarketRangeViewModel.Value;

        if (!MarketRangeViewModel.IsEnabled)
        {
            // The range value is ignored here, so a stale range never reaches a plain market
            // order.
            return base.CreateMarketOrderCommand(methodName, tradeSide, symbol, size, stopLoss, takeProfit);
        }

        // The range order carries the side's base slippage price from the symbol together with the
        // range value, plus the same comment, stop loss and take profit the base path would set.
        var parameter = new MarketRangeOrderParameter(
            methodName,
            tradeSide,
            symbol,
            size,
            symbol.GetBaseSlippagePrice(tradeSide),
            range,
            VwapCalculationMode.Base
        )
        {
            Comment = Comment,
            StopLoss = stopLoss,
            TakeProfitProtection = takeProfit
        };
        
        // Built through the same factory the base uses, so the base class executes and tracks it
        // like any other market command.
        return TradeCommandFactory.CreateMarketRangeOrderCommand(parameter);
    }

    /// <summary>
    /// Disposes the range view model, which the base class does not know of, then lets the base
    /// unsubscribe and release its own parts.
    /// </summary>
    public override void Dispose()
    {
        MarketRangeViewModel.Dispose();

        base.Dispose();
    }
}
