/*
 * A view model for the market-order tab of the order screen. It reads side, symbol, size, stop
 * loss, take profit and comment from shared contexts, turns them into a market-order command when
 * the place command runs, and sends it through the trading command service. It then waits on that
 * service's executed event for the same command to report OK. On that result it completes the
 * screen's result source and navigates. While the tab is active, a position prototype built from
 * the same contexts is shown and selected on the chart; it is rebuilt on each symbol change.
 * Can-execute of the place command follows errors, symbol status, trade side and sell permission.
 */
#nullable enable

using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Trade;
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Performance;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SymbolSelector;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;

/// <summary>
/// Derived classes change the sent order through CreateMarketOrderCommand, AddMarketOrderParameters
/// and CanPlaceMarketOrder.
/// </summary>
public class NewMarketOrderTabViewModelBase : NewOrderBaseTabViewModel, INewMarketOrderTabViewModelBase
{
    private readonly IActivateAccountService _activateAccountService;
    private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
    private readonly IAfterPlaceOrderNavigationActionContext _afterPlaceOrderNavigationActionContext;
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
    private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
    private readonly bool _isSignalLink;
    private readonly IMarketOrderStopLossViewModelFactory _marketOrderStopLossViewModelFactory;
    private readonly IMarketOrderTakeProfitViewModelFactory _marketOrderTakeProfitViewModelFactory;
    private readonly IOrderExpiryContext _orderExpiryContext;
    private readonly INewPositionPrototypeFactory _positionPrototypeFactory;
    private readonly IShareLinkService _shareLinkService;
    private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
    private readonly IStopLimitRangeContext _stopLimitRangeContext;
    private readonly IStopLossContext _stopLossContext;
    /// <summary>
    /// Holds the tab's info message; it is recomputed only through Refresh, which
    /// OnSymbolStatusChanged calls.
    /// </summary>
    private readonly ICalculatedField<string?> _tabInfoMessage;
    private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
    private readonly ITakeProfitContext _takeProfitContext;
    private readonly ITradingCommandService _tradingCommandService;
    /// <summary>
    /// Protected so derived classes can build other command kinds from the same factory.
    /// </summary>
    protected readonly ITradeCommandFactory TradeCommandFactory;

    /// <summary>
    /// Keeps the enum's default unless the context supplies an action at construction.
    /// </summary>
    private AfterPlaceOrderNavigationAction _afterPlaceOrderNavigationAction;
    // The order this tab placed last: the service tells of every command of the app.
    private ITradeCommand? _placedCommand;

    /// <summary>
    /// Replaced on every symbol change and disposed each time, so it always belongs to the current
    /// symbol.
    /// </summary>
    private INewPositionPrototype _positionPrototype;

    /// <summary>
    /// The base class gets EmptyValidator.Instance as its validator, so the errors that block
    /// placing come from the validation children rather than from a validator of its own.
    /// </summary>
    public NewMarketOrderTabViewModelBase(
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
        IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
        IMarketOrderStopLossViewModelFactory marketOrderStopLossViewModelFactory,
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
            stopLossContext,
            commentContext,
            entryPriceContext,
            digitsInfoValueSourceFactory,
            symbolSelectorViewModelFactory,
            spotQuoteSubscriptionManager,
            symbolQuotesViewModelFactory,
            priceDeviationValueSourceFactory,
            dailyChangeValueSourceFactory,
            serverCommunicator,
            EmptyValidator.Instance,
            sizeWithExpectedMarginViewModelFactory,
            symbolStatusValueSourceFactory,
            symbolDailyChangeHighLowDescriptionValueSourceFactory,
            brokerSpecificStringsProvider,
            validationAdapterFactory
        )
    {
        // Fields are assigned before any creation step below, so the stop-loss and take-profit
        // factories are set before symbol-dependent view models are built.
        _orderExpiryContext = orderExpiryContext;
        _stopLossContext = stopLossContext;
        _takeProfitContext = takeProfitContext;
        _stopLimitRangeContext = stopLimitRangeContext;
        _isSignalLink = isSignalLink;
        _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
        _afterPlaceOrderNavigationActionContext = afterPlaceOrderNavigationActionContext;
        _positionPrototypeFactory = positionPrototypeFactory;
        _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
        _tabletFullScreenChartContext = tabletFullScreenChartContext;
        _signalDeepLinkCreator = signalDeepLinkCreator;
        _shareLinkService = shareLinkService;
            
        _marketOrderTakeProfitViewModelFactory = takeProfitViewModelFactory;
        _marketOrderStopLossViewModelFactory = marketOrderStopLossViewModelFactory;
        _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

        using (SystemTrace.Measure(() => $"{nameof(NewMarketOrderTabViewModelBase)} ctor"))
        {
            TradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            // Unsubscribed in Dispose. The service tells of every command of the app; only an OK
            // result of the order this tab placed completes the result and navigates.
            _tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;

            _activateAccountService = activateAccountService;

            using (SystemTrace.Measure(() => "UpdateSymbolDependentViewModels()"))
            {
                // Runs after the fields above are set, so any override in this class that it
                // reaches sees its factories.
                RecreateSymbolDependentViewModels();
            }

            // Can-execute is re-raised on symbol change, symbol update, can-sell change,
            // trade-side change and on each change of the errors.
            PlaceOrderCommand = navigationCommandFactory.Create(PlaceMarketOrder, CanPlaceMarketOrder);
            // Each change of the validation errors re-checks whether the place button may be
            // pressed; this subscription is removed in Dispose.
            ErrorsChanged += PlaceOrderCommand.RaiseCanExecuteChanged;

            // Lazily computed from CalculateTabInfoMessage and exposed under the name
            // TabInfoMessage, so a refresh notifies bindings of that property.
            _tabInfoMessage =
                CalculatedFields.CreateCalculatedField<string?>(this, nameof(TabInfoMessage),
                    CalculateTabInfoMessage);

            var placeOrderButtonDescriptionValueSource =
                placeOrderButtonDescriptionForMarketOrderValueSourceFactory.Create(symbolContext, sizeContext,
                    tradeSideContext);

            // Wrapped as a thread-safe view model, which this class owns and disposes.
            PlaceOrderButtonDescriptionViewModel =
                placeOrderButtonDescriptionValueSource.ToThreadSafeViewModel<string>();

            // The navigation action is taken once here; later changes to the context are not
            // picked up.
            SetAfterPlaceOrderNavigationActionIfNeeded();

            // Created now but placed on the chart only in OnActivated.
            _positionPrototype = CreatePositionPrototype();

            // Fixed at construction: if deep links are unavailable then, sharing stays off for the
            // tab's lifetime.
            IsShareOrderEnabled = _signalDeepLinkCreator.IsAvailable;
            ShareOrderCommand = mobileRelayCommandFactory.Create(SharePosition, () => IsShareOrderEnabled);
        }
    }

    private Size Size => SizeContext.Value;
        
    public override bool IsShareOrderEnabled { get; }

    public override IMobileCommand? ShareOrderCommand { get; }
        
    public override string? TabInfoMessage => _tabInfoMessage.Value;

    public override INavigationCommand PlaceOrderCommand { get; }

    public override IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

    public override CreateOrderTabKind TabKind => CreateOrderTabKind.Market;

    public override string Title => _brokerSpecificStringsProvider.MarketOrderTabTitle;

    public override string AnalyticScreenId => "NewMarketOrder";

    /// <summary>
    /// Each activation puts the prototype on the chart; OnDeactivated takes it off again, so the
    /// two must stay paired.
    /// </summary>
    public override void OnActivated()
    {
        base.OnActivated();
            
        AddPositionPrototype();
    }

    public override void OnDeactivated()
    {
        base.OnDeactivated();
            
        RemovePositionPrototype();
    }
        
    /// <summary>
    /// The command is gated by IsAvailable, and each press is gated again by IsReady; when the
    /// creator is not ready the press does nothing.
    /// </summary>
    private void SharePosition()
    {
        if (!_signalDeepLinkCreator.IsReady)
        {
            return;
        }
            
        _shareLinkService.Share(_signalDeepLinkCreator.CreateForPosition(_positionPrototype));
    }

    /// <summary>
    /// Uses the symbol current at call time, which matches the prototype because
    /// UpdatePositionPrototype rebuilds it on every symbol change.
    /// </summary>
    private void AddPositionPrototype()
    {
        _highlightedChartPriceScrollableItemsRepository.Add(_positionPrototype);
        _tabletFullScreenChartContext.SelectItem(SymbolContext.Value, _positionPrototype);
    }

    /// <summary>
    /// Clears all chart selections for the current symbol, not only the prototype.
    /// </summary>
    private void RemovePositionPrototype()
    {
        _highlightedChartPriceScrollableItemsRepository.Remove(_positionPrototype);
        _tabletFullScreenChartContext.UnselectItemsFor(SymbolContext.Value);
    }

    /// <summary>
    /// The symbol is passed as a value while side, size, stop loss, take profit and comment are
    /// passed as contexts. Edits to those therefore reach the prototype without rebuilding it, but
    /// a new symbol needs a new prototype.
    /// </summary>
    private INewPositionPrototype CreatePositionPrototype()
    {
        return _positionPrototypeFactory.Create(
            SymbolContext.Value,
            TradeSideContext,
            SizeContext,
            _stopLossContext,
            _takeProfitContext,
            CommentContext
        );
    }
    
    [CanBeNull]
    private string? CalculateTabInfoMessage()
    {
        return SymbolStatusContextValueSource.Value.SymbolStatusIcon != SymbolStatusIcon.MarketClosedNow
            ? null
            : MobileStrings.MarketClosedOnlyPendingOrdersAreAccepted;
    }

    /// <summary>
    /// When the context has no action, the field keeps its default.
    /// </summary>
    private void SetAfterPlaceOrderNavigationActionIfNeeded()
    {
        var actionFromContext = _afterPlaceOrderNavigationActionContext.Action;
            
        if (actionFromContext.HasValue)
        {
            _afterPlaceOrderNavigationAction = actionFromContext.Value;
        }
    }
        
    /// <summary>
    /// Handles completion of any trade command in the app; only this tab's last placed command with
    /// an OK result goes on.
    /// </summary>
    private void OnTradingCommandServiceCommandExecuted(ITradeCommand command, TradeOperationResult result)
    {
        if (result != TradeOperationResult.OK || !ReferenceEquals(command, _placedCommand))
        {
            return;
        }

        // With no completion source this is skipped. The source is completed only once; later
        // results are ignored. The snapshot is read
        // from the contexts when the handler runs, not when the order was sent.
        _afterPlaceOrderNavigationActionContext.TaskCompletionSource?.TrySetResult(new CreateOrderResult(
            true,
            TabKind,
            SymbolContext.Value.Id,
            SizeContext.Value,
            TradeSideContext.Value,
            EntryPriceContext.Value,
            EntryPriceContext.OrderTriggerMethod,
            _orderExpiryContext.IsEnabled,
            _orderExpiryContext.ExpiryDateTime,
            CommentContext.Value,
            _stopLossContext.IsEnabled,
            _stopLossContext.PipsValue,
            _stopLossContext.IsTrailing,
            _stopLossContext.TriggerMethod,
            _stopLossContext.IsGuaranteed,
            _takeProfitContext.IsEnabled,
            _takeProfitContext.PipsValue,
            _stopLimitRangeContext.Value
        ));
            
        // Navigates with the action fixed at construction and the symbol name current when the
        // result arrives, using the close-screen service from the context.
        _afterOrderPlaceNavigationService.NavigateTo(
            _afterPlaceOrderNavigationAction,
            SymbolContext.Value.Name,
            _afterPlaceOrderNavigationActionContext.CloseScreenService
        );
    }

    /// <summary>
    /// The info message depends only on symbol status, so this is the one place it needs
    /// refreshing.
    /// </summary>
    protected override void OnSymbolStatusChanged()
    {
        base.OnSymbolStatusChanged();
            
        _tabInfoMessage.Refresh();
    }

    /// <summary>
    /// Builds the market-order take-profit view model on the tab's own contexts, so its value is
    /// the one CreateOrderCommand reads.
    /// </summary>
    protected override ISymbolTakeProfitViewModel CreateTakeProfitViewModel()
    {
        return _marketOrderTakeProfitViewModelFactory.Create(
            SymbolContext, 
            TradeSideContext, 
            _takeProfitContext,
            SizeContext
        );
    }

    /// <summary>
    /// Same as for take profit: the stop-loss view model shares the tab's contexts, and
    /// GetStopLossProtection reads it.
    /// </summary>
    protected override ISymbolStopLossViewModel CreateStopLossViewModel()
    {
        return _marketOrderStopLossViewModelFactory.Create(
            SymbolContext,
            SizeContext,
            TradeSideContext,
            _stopLossContext
        );
    }

    /// <summary>
    /// If the account must first be activated, the service navigates there and no order is built,
    /// so _placedCommand keeps its old value.
    /// </summary>
    private void PlaceMarketOrder()
    {
        var isActivationNavigated = _activateAccountService.TryNavigateToActivateAccountIfNeed();

        if (isActivationNavigated)
        {
            return;
        }

        var marketOrderCommand = CreateOrderCommand();
        // Stored before execution so that a CommandExecuted raised during
        // ExecuteCommandWithNotification already matches this command.
        _placedCommand = marketOrderCommand;

        _tradingCommandService.ExecuteCommandWithNotification(marketOrderCommand);
    }

    /// <summary>
    /// The method name tells the order source: "SignalLink" when the tab was opened from a signal
    /// link, otherwise "orderWindow".
    /// </summary>
    private IMarketOrderCommand CreateOrderCommand()
    {
        var tradeSide = TradeSideContext.Value;
        var symbol = SymbolContext.Value;
        // Take profit is sent as the absolute pips value, or null when disabled; for example, -15
        // pips goes out as 15.
        var takeProfit = TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.PipsValue.ToAbsDecimal() : (decimal?) null;

        return CreateMarketOrderCommand(_isSignalLink ? "SignalLink" : "orderWindow", tradeSide, symbol, Size, GetStopLossProtection(), takeProfit);
    }

    [CanBeNull]
    private RelativeStopLoss? GetStopLossProtection()
    {
        // A disabled stop loss sends no protection at all, whatever its pips or flags are.
        if (!StopLossViewModel.IsEnabled)
        {
            return null;
        }

        // Pips go in as an absolute value, together with the selected trigger method and the
        // trailing and guaranteed flags.
        return RelativeStopLoss.TryCreate(
            StopLossViewModel.PipsValue.ToAbsDecimal(),
            StopLossViewModel.SelectedTriggerMethod.Value,
            StopLossViewModel.IsTrailingStopLoss,
            StopLossViewModel.IsGuaranteedStopLoss
        );
    }

    /// <summary>
    /// The default command: a plain market order with comment and protections set, then the
    /// AddMarketOrderParameters hook, then the factory.
    /// </summary>
    protected virtual IMarketOrderCommand CreateMarketOrderCommand(
        string methodName,
        TradeSide tradeSide,
        ISymbol symbol,
        Size size,
        RelativeStopLoss? stopLoss,
        decimal? takeProfit
    )
    {
        var parameter = new MarketOrderParameter(methodName, tradeSide, symbol, size, VwapCalculationMode.Base)
        {
            Comment = Comment,
            StopLoss = stopLoss,
            TakeProfitProtection = takeProfit
        };
            
        AddMarketOrderParameters(parameter);

        return TradeCommandFactory.CreateMarketOrderCommand(parameter);
    }

    /// <summary>
    /// Empty by default; derived classes may add fields to the parameter before the command is
    /// created.
    /// </summary>
    protected virtual void AddMarketOrderParameters(MarketOrderParameter parameter)
    {}

    /// <summary>
    /// After a symbol change, re-checks placing, refreshes sell permission (which re-checks placing
    /// again) and rebuilds the chart prototype for the new symbol.
    /// </summary>
    protected override void AfterSymbolChanged()
    {
        base.AfterSymbolChanged();

        PlaceOrderCommand.RaiseCanExecuteChanged();

        HandleCanSellChanged();

        UpdatePositionPrototype();
    }

    /// <summary>
    /// Takes the old prototype off the chart only when the tab is active, disposes it, creates one
    /// for the new symbol and shows it again only when active. This keeps the chart holding at most
    /// the current prototype.
    /// </summary>
    private void UpdatePositionPrototype()
    {
        if (IsActivated)
        {
            RemovePositionPrototype();
        }
            
        _positionPrototype.Dispose();
        _positionPrototype = CreatePositionPrototype();

        if (IsActivated)
        {
            AddPositionPrototype();
        }
    }

    /// <summary>
    /// A symbol update can change sell permission, so it goes through the same path that re-checks
    /// placing.
    /// </summary>
    protected override void SymbolOnUpdated()
    {
        base.SymbolOnUpdated();

        HandleCanSellChanged();
    }


    /// <summary>
    /// Each change of sell permission re-checks the place command.
    /// </summary>
    protected override void HandleCanSellChanged()
    {
        base.HandleCanSellChanged();
            
        PlaceOrderCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Placing needs all three: no validation errors, a symbol status that allows market orders for
    /// the chosen side, and sell permission when selling. For example, Sell with IsSellEnabled
    /// false gives false even with no errors and an open market.
    /// </summary>
    protected virtual bool CanPlaceMarketOrder()
    {
        if (HasErrors)
        {
            return false;
        }
            
        if (!SymbolStatusContextValueSource.Value.IsMarketOrderCreationAllowed(TradeSideContext.Value))
        {
            return false;
        }
            
        if (TradeSideContext.Value == TradeSide.Sell && !IsSellEnabled)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The side takes part in two of the checks above, so a side change re-checks placing.
    /// </summary>
    protected override void OnTradeSideContextValueChanged()
    {
        base.OnTradeSideContextValueChanged();
        
        PlaceOrderCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Event handlers are removed first, so no late command result or error change reaches this tab
    /// while it is being torn down.
    /// </summary>
    public override void Dispose()
    {
        _tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;
        ErrorsChanged -= PlaceOrderCommand.RaiseCanExecuteChanged;
        PlaceOrderButtonDescriptionViewModel.Dispose();
        _positionPrototype.Dispose();
            
        if (IsActivated)
        {
            RemovePositionPrototype();
        }
            
        base.Dispose();
    }
}
