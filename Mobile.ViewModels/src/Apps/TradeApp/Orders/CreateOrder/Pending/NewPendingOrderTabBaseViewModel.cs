/*
 * Builds the form shared by the limit, stop and stop-limit tabs on top of the base tab. It adds
 * entry price and expiry editors, supplies the pending-order protection editors to the base
 * rebuild, and wires a place command whose can-execute is re-queried on every change that may
 * affect it. Placing asks the derived tab for a command and hands it to the trading command
 * service. When the service reports that this exact command succeeded, the tab completes the
 * caller's result and navigates away. While the tab is active, an order prototype built from the
 * same contexts is shown on the chart, and deactivation or disposal takes it off.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Time;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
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
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using ISymbolStatusValueSource = Mobile.ViewModels.Symbols.Status.ISymbolStatusValueSource;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// Shared part of the limit, stop and stop-limit tabs. The order can be placed only when the
    /// pending-order calculator allows it (entry price, protections, expiry and range valid for
    /// the symbol's status) and the form has no validation errors; the derived tab builds the
    /// command for its order type. While active, the order's prototype is shown on the chart.
    /// </summary>
    public abstract class NewPendingOrderTabBaseViewModel : NewOrderBaseTabViewModel
    {
        private readonly IActivateAccountService _activateAccountService;
        private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;
        private readonly IAfterPlaceOrderNavigationActionContext _afterPlaceOrderNavigationActionContext;
        private readonly ICanExecutePendingOrderCalculator _canExecutePendingOrderCalculator;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        /// <summary>
        /// Selects the method name sent with the command: "SignalLink" when set, otherwise
        /// "orderWindow".
        /// </summary>
        private readonly bool _isSignalLink;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IOrderExpiryContext _orderExpiryContext;
        /// <summary>
        /// A separate reference to the same communicator the base keeps. Here it is only used to
        /// re-query the place command when readiness changes.
        /// </summary>
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISignalDeepLinkCreator _signalDeepLinkCreator;
        /// <summary>
        /// Created for the symbol context and otherwise unused except for disposal, so it is kept
        /// only for the lifetime of the tab.
        /// </summary>
        private readonly ISpotQuotesAutoSubscriberPerDependency _spotQuotesAutoSubscriber;
        private readonly IStopLimitRangeContext _stopLimitRangeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly INewPendingOrderStopLossViewModelFactory _stopLossViewModelFactory;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITakeProfitContext _takeProfitContext;
        private readonly INewPendingOrderTakeProfitViewModelFactory _takeProfitViewModelFactory;
        private readonly ITradingCommandService _tradingCommandService;
        // The order this tab placed last: the service tells of every command of the app.
        private ITradeCommand _placedCommand;

        /// <summary>
        /// Built from the same context instances the form edits. It is shown on the chart while the
        /// tab is active and passed to the signal link creator when sharing.
        /// </summary>
        protected IOrderPrototype _orderPrototype;

        protected NewPendingOrderTabBaseViewModel(PendingOrderType pendingOrderType,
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
            IAbstractValidator validator,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            INavigationCommandFactory navigationCommandFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
            IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory placeOrderButtonDescriptionForPendingOrderValueSourceFactory,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IValidationAdapterFactory validationAdapterFactory,
            ISignalDeepLinkCreator signalDeepLinkCreator,
            IShareLinkService shareLinkService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(tradeSideContext,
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
                validator,
                sizeWithExpectedMarginViewModelFactory,
                symbolStatusValueSourceFactory,
                symbolDailyChangeHighLowDescriptionValueSourceFactory,
                brokerSpecificStringsProvider,
                validationAdapterFactory)
        {
            // The protection factories and contexts are read by the Create*ViewModel overrides,
            // so they are set before the symbol-dependent view models are built.
            _stopLossContext = stopLossContext;
            _takeProfitContext = takeProfitContext;
            _orderExpiryContext = orderExpiryContext;
            _stopLimitRangeContext = stopLimitRangeContext;
            _isSignalLink = isSignalLink;
            _takeProfitViewModelFactory = takeProfitViewModelFactory;
            _stopLossViewModelFactory = stopLossViewModelFactory;
            _orderCommandFactory = orderCommandFactory;
            _activateAccountService = activateAccountService;
            _tradingCommandService = tradingCommandService;
            _serverCommunicator = serverCommunicator;
            _afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
            _afterPlaceOrderNavigationActionContext = afterPlaceOrderNavigationActionContext;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _signalDeepLinkCreator = signalDeepLinkCreator;
            _shareLinkService = shareLinkService;

            // The entry price editor is built once and bound to the shared symbol, side and entry
            // price contexts, so it is not part of the per-symbol rebuild.
            EntryPriceViewModel = entryPriceViewModelFactory.Create(symbolContext, tradeSideContext, entryPriceContext);
            // A stop or stop-limit order's entry price offers its trigger side and sends it; a limit order's has none.
            EntryPriceViewModel.PendingOrderType = pendingOrderType;
            ExpiryViewModel = pendingOrderExpiryViewModelFactory.Create(orderExpiryContext);
            // Entry price and expiry join validation here. The protection editors join in the
            // rebuild that follows.
            AddChildrenForValidation(EntryPriceViewModel, ExpiryViewModel);

            // The first build of quotes, daily change and protection editors. The base constructor
            // never makes this call, so without it those properties would stay null and no spot
            // subscription would exist until server readiness changed.
            RecreateSymbolDependentViewModels();

            _spotQuotesAutoSubscriber = spotQuotesAutoSubscriberPerDependencyFactory.Create(symbolContext);

            // The calculator receives the status value source the base constructor created, so
            // both read the same status object.
            _canExecutePendingOrderCalculator = canExecutePendingOrderCalculatorFactory.Create(symbolContext,
                tradeSideContext, sizeContext, entryPriceContext, stopLossContext, takeProfitContext,
                orderExpiryContext, stopLimitRangeContext, SymbolStatusContextValueSource);
            // Required because the factory leaves the calculator at the default order type.
            _canExecutePendingOrderCalculator.PendingOrderType = pendingOrderType;

            // CanPlacePendingOrder is evaluated again whenever RaisePlaceOrderCanExecuteChanged
            // runs. Every handler subscribed below exists to trigger that.
            PlaceOrderCommand = navigationCommandFactory.Create(PlacePendingOrder, CanPlacePendingOrder);
            PlaceOrderButtonDescriptionViewModel = placeOrderButtonDescriptionForPendingOrderValueSourceFactory
                .Create(symbolContext, sizeContext, tradeSideContext, entryPriceContext).ToThreadSafeViewModel<string>();

            // The order type is derived from the pending order type, so the prototype matches the
            // command the derived tab will build.
            _orderPrototype = orderPrototypeFactory.Create(pendingOrderType.ToOrderType(), symbolContext,
                tradeSideContext, entryPriceContext, sizeContext, stopLossContext, takeProfitContext,
                orderExpiryContext, commentContext);

            // Read once: availability of signal links does not change while the form is open.
            IsShareOrderEnabled = _signalDeepLinkCreator.IsAvailable;
            // The share command's can-execute returns the flag fixed above.
            ShareOrderCommand = mobileRelayCommandFactory.Create(ShareOrder, () => IsShareOrderEnabled);

            // Each of these events only re-queries the place command. None of them changes form
            // state.
            EntryPriceContext.ValueChanged += RaisePlaceOrderCanExecuteChanged;
            SymbolContext.QuotesChanged += OnQuotesChanged;
            _serverCommunicator.IsReadyChanged += RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.IsEnabledChanged += RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.PipsValueChanged += RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.IsGuaranteedChanged += RaisePlaceOrderCanExecuteChanged;
            _takeProfitContext.IsEnabledChanged += RaisePlaceOrderCanExecuteChanged;
            _takeProfitContext.PipsValueChanged += RaisePlaceOrderCanExecuteChanged;
            _orderExpiryContext.IsEnabledChanged += RaisePlaceOrderCanExecuteChanged;
            _orderExpiryContext.ExpiryDateTimeChanged += RaisePlaceOrderCanExecuteChanged;
            _stopLimitRangeContext.ValueChanged += RaisePlaceOrderCanExecuteChanged;
            // HasErrors is part of CanPlacePendingOrder, so a change in validation errors must
            // refresh the command as well.
            ErrorsChanged += RaisePlaceOrderCanExecuteChanged;
            // The service reports every executed command, so the handler filters for this tab's
            // own command.
            _tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;
        }

        public IEntryPriceViewModel EntryPriceViewModel { get; }

        public IPendingOrderExpiryViewModel ExpiryViewModel { get; }

        public override bool IsShareOrderEnabled { get; }

        public override IMobileCommand? ShareOrderCommand { get; }

        /// <summary>
        /// Pending orders are accepted while the market is closed, so these tabs show no message.
        /// </summary>
        public override string? TabInfoMessage => null;

        public override INavigationCommand PlaceOrderCommand { get; }

        public override IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        /// <summary>
        /// Adds the prototype to the highlighted chart items and selects it for the current symbol
        /// on the tablet full-screen chart. RemoveOrderPrototypeFromChart undoes both steps.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            _highlightedChartPriceScrollableItemsRepository.Add(_orderPrototype);
            _tabletFullScreenChartContext.SelectItem(SymbolContext.Value, _orderPrototype);
        }

        public override void OnDeactivated()
        {
            base.OnDeactivated();

            RemoveOrderPrototypeFromChart();
        }

        /// <summary>
        /// Receives the entry price already converted to a quote, the expiry in UTC, the trigger
        /// method from the entry price context, and protections built from the contexts at the
        /// moment of placing. methodName tells whether a signal link or the order window placed the
        /// order.
        /// </summary>
        protected abstract ICreatePendingOrderCommand CreatePendingOrderCommand(IOrderCommandFactory orderCommandFactory,
            string methodName,
            ISymbol symbol,
            Size size,
            Quote quotePrice,
            TradeSide tradeSide,
            DateTime? expiration,
            OrderTriggerMethod? stopTriggerMethod,
            IStopLoss? stopLoss,
            TakeProfitProtection? takeProfitProtection);

        protected virtual void ShareOrder()
        {
            // When the creator is available but not ready yet, sharing does nothing.
            if (!_signalDeepLinkCreator.IsReady)
            {
                return;
            }

            _shareLinkService.Share(_signalDeepLinkCreator.CreateForOrder(_orderPrototype));
        }

        /// <summary>
        /// Called from the base rebuild, which first runs from this constructor after the factories
        /// and contexts used here have been assigned.
        /// </summary>
        protected override ISymbolTakeProfitViewModel CreateTakeProfitViewModel()
        {
            return _takeProfitViewModelFactory.Create(SymbolContext, TradeSideContext, EntryPriceContext, SizeContext,
                _takeProfitContext);
        }

        protected override ISymbolStopLossViewModel CreateStopLossViewModel()
        {
            return _stopLossViewModelFactory.Create(SymbolContext, SizeContext, TradeSideContext, _stopLossContext,
                EntryPriceContext);
        }

        /// <summary>
        /// A new symbol may allow or forbid short selling. The HandleCanSellChanged override below
        /// re-reads the flag and then re-queries the place command.
        /// </summary>
        protected override void AfterSymbolChanged()
        {
            base.AfterSymbolChanged();

            HandleCanSellChanged();
        }

        /// <summary>
        /// Runs on symbol updates through the base SymbolOnUpdated as well as after symbol changes,
        /// so the place command follows the short-selling flag in both cases.
        /// </summary>
        protected override void HandleCanSellChanged()
        {
            base.HandleCanSellChanged();

            RaisePlaceOrderCanExecuteChanged();
        }

        protected override void OnSymbolStatusChanged()
        {
            base.OnSymbolStatusChanged();

            RaisePlaceOrderCanExecuteChanged();
        }

        protected override void OnTradeSideContextValueChanged()
        {
            base.OnTradeSideContextValueChanged();

            RaisePlaceOrderCanExecuteChanged();
        }

        /// <summary>
        /// Example: on the Sell side with a symbol that forbids short selling, this returns false
        /// even when the calculator allows the order. On the Buy side the flag is ignored.
        /// </summary>
        private bool CanPlacePendingOrder()
        {
            if (HasErrors || !_canExecutePendingOrderCalculator.CanPlaceOrder())
            {
                return false;
            }

            return TradeSideContext.Value != TradeSide.Sell || IsSellEnabled;
        }

        private void PlacePendingOrder()
        {
            // If the account still has to be activated, the user is sent there and no order is sent.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            // Symbol, size, side and protections are read from the contexts at this moment, so the
            // command reflects the form as it stands when the button is pressed.
            var symbol = SymbolContext.Value;
            // Unwraps the entry price context value, then its nullable price, and converts the
            // price to a quote using the symbol's digits info.
            var entryPrice = EntryPriceContext.Value.Value.Value.ToQuote(symbol.DigitsInfo);

            var command = CreatePendingOrderCommand(_orderCommandFactory,
                _isSignalLink ? "SignalLink" : "orderWindow",
                symbol,
                SizeContext.Value,
                entryPrice,
                TradeSideContext.Value,
                _orderExpiryContext.UtcExpiryDateTime,
                EntryPriceContext.OrderTriggerMethod,
                _stopLossContext.CreateProtection(),
                _takeProfitContext.CreateProtection());

            // Stored before execution so that OnTradingCommandServiceCommandExecuted can match the
            // reported command by reference.
            _placedCommand = command;
            _tradingCommandService.ExecuteCommandWithNotification(command);
        }

        private void OnTradingCommandServiceCommandExecuted(ITradeCommand command, TradeOperationResult result)
        {
            // A failed command leaves the form as it is, so the user can retry; another's command is not this tab's.
            if (result != TradeOperationResult.OK || !ReferenceEquals(command, _placedCommand))
            {
                return;
            }

            // The result captures the context values at the time the success is reported. When no
            // caller supplied a completion source, nothing is set. TrySetResult leaves an already
            // completed source unchanged instead of throwing.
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
                _stopLimitRangeContext.Value));

            // As the market tab, the screen moves on after placing: to the action the caller asked for,
            // else to the orders, where a pending order is listed.
            _afterOrderPlaceNavigationService.NavigateTo(
                _afterPlaceOrderNavigationActionContext.Action ?? AfterPlaceOrderNavigationAction.NavigateToOrders,
                SymbolContext.Value.Name, _afterPlaceOrderNavigationActionContext.CloseScreenService);
        }

        /// <summary>
        /// The quote type is ignored; any quote change only re-queries the place command.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            RaisePlaceOrderCanExecuteChanged();
        }

        private void RaisePlaceOrderCanExecuteChanged()
        {
            // PlaceOrderCommand is null until it is assigned in the constructor, and handlers the
            // base constructor subscribed earlier can reach this method before then.
            PlaceOrderCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Removes exactly the items OnActivated added: the prototype from the highlighted
        /// repository and the selection for the current symbol on the tablet chart.
        /// </summary>
        private void RemoveOrderPrototypeFromChart()
        {
            _highlightedChartPriceScrollableItemsRepository.Remove(_orderPrototype);
            _tabletFullScreenChartContext.UnselectItemsFor(SymbolContext.Value);
        }

        /// <summary>
        /// Handlers are detached before anything is disposed, so no late event can re-query a
        /// disposed command. The base Dispose runs last and releases the per-symbol view models and
        /// the shared pieces.
        /// </summary>
        public override void Dispose()
        {
            EntryPriceContext.ValueChanged -= RaisePlaceOrderCanExecuteChanged;
            SymbolContext.QuotesChanged -= OnQuotesChanged;
            _serverCommunicator.IsReadyChanged -= RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.IsEnabledChanged -= RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.PipsValueChanged -= RaisePlaceOrderCanExecuteChanged;
            _stopLossContext.IsGuaranteedChanged -= RaisePlaceOrderCanExecuteChanged;
            _takeProfitContext.IsEnabledChanged -= RaisePlaceOrderCanExecuteChanged;
            _takeProfitContext.PipsValueChanged -= RaisePlaceOrderCanExecuteChanged;
            _orderExpiryContext.IsEnabledChanged -= RaisePlaceOrderCanExecuteChanged;
            _orderExpiryContext.ExpiryDateTimeChanged -= RaisePlaceOrderCanExecuteChanged;
            _stopLimitRangeContext.ValueChanged -= RaisePlaceOrderCanExecuteChanged;
            ErrorsChanged -= RaisePlaceOrderCanExecuteChanged;
            _tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;

            // Only an active tab still has the prototype on the chart. OnDeactivated has already
            // removed it otherwise.
            if (IsActivated)
            {
                RemoveOrderPrototypeFromChart();
            }

            _orderPrototype.Dispose();
            _canExecutePendingOrderCalculator.Dispose();
            _spotQuotesAutoSubscriber.Dispose();
            PlaceOrderButtonDescriptionViewModel.Dispose();
            ShareOrderCommand?.Dispose();
            EntryPriceViewModel.Dispose();
            ExpiryViewModel.Dispose();

            base.Dispose();
        }
    }
}
