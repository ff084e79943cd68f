/*
 * Backs the pending order screen (limit, stop or stop-limit) for the symbol in the shared symbol
 * context. Order details live in injected contexts: side, size, entry price, protections, expiry,
 * comment and stop-limit range. This view model reads, mirrors and resets them, builds the button
 * title from the entry price, and recomputes whether an order may be placed whenever those
 * contexts, quotes, symbol status or server readiness change. Activate must be called with the
 * order type before placing; it fills a default price and puts an order prototype on the chart.
 * Deactivate takes the prototype off and restores defaults, and Dispose undoes every subscription.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Create;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Symbols.Trade.PendingOrder
{
    [Export(typeof(ISymbolPendingOrderViewModel), InstanceKind.OnePerApplication)]
    public class SymbolPendingOrderViewModel : ViewModel, ISymbolPendingOrderViewModel
    {
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly IOrderExpiryContext _orderExpiryContext;
        private readonly ISizeContext _sizeContext;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly ICommentContext _commentContext;
        private readonly IStopLimitRangeContext _stopLimitRangeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly ITakeProfitContext _takeProfitContext;
        private readonly ISizeViewModelFactory _sizeViewModelFactory;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IActivateAccountService _activateAccountService;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;
        private readonly IEntryPriceViewModelDefaultPriceService _defaultPriceService;
        /// <summary>
        /// Mirrors the trade side context; a set on TradeSide writes back to the context through
        /// the callback given at construction.
        /// </summary>
        private readonly IMobileThreadSafeField<TradeSide> _tradeSideField;
        private readonly IMobileThreadSafeField<string> _createOrderButtonTitle;
        /// <summary>
        /// Cached result of the calculator's CanPlaceOrder. It is refreshed together with each
        /// PlaceOrderCommand.RaiseCanExecuteChanged, so the bound property and the command's
        /// enablement are recomputed at the same moments.
        /// </summary>
        private readonly ICalculatedField<bool> _canExecutePendingOrderField;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly ICanExecutePendingOrderCalculator _canExecutePendingOrderCalculator;
        private ISizeViewModel _sizeViewModel;
        /// <summary>
        /// Set only by Activate. CreateOrderCommand branches on it, and Deactivate leaves it
        /// unchanged.
        /// </summary>
        private PendingOrderType _pendingOrderType;
        /// <summary>
        /// Order prototype shown on the chart. It is non-null only between Activate and the next
        /// removal by Activate, Deactivate or Dispose.
        /// </summary>
        private IOrderPrototype _orderPrototype;

        public SymbolPendingOrderViewModel(
            IThreadSafeChartContext threadSafeChartContext,
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IOrderExpiryContext orderExpiryContext,
            ISizeContext sizeContext,
            IEntryPriceContext entryPriceContext,
            ICommentContext commentContext,
            IStopLimitRangeContext stopLimitRangeContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            ISizeViewModelFactory sizeViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            ICanExecutePendingOrderCalculatorFactory canExecutePendingOrderCalculatorFactory,
            IOrderCommandFactory orderCommandFactory,
            ITradingCommandService tradingCommandService,
            IActivateAccountService activateAccountService,
            IServerCommunicator serverCommunicator,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IOrderPrototypeFactory orderPrototypeFactory,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ISymbolDefaultSizeService symbolDefaultSizeService,
            IEntryPriceViewModelDefaultPriceService defaultPriceService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _orderExpiryContext = orderExpiryContext;
            _sizeContext = sizeContext;
            _entryPriceContext = entryPriceContext;
            _commentContext = commentContext;
            _stopLimitRangeContext = stopLimitRangeContext;
            _stopLossContext = stopLossContext;
            _takeProfitContext = takeProfitContext;
            _sizeViewModelFactory = sizeViewModelFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _orderCommandFactory = orderCommandFactory;
            _tradingCommandService = tradingCommandService;
            _activateAccountService = activateAccountService;
            _serverCommunicator = serverCommunicator;
            // Created here for this instance from the symbol context, which is why Dispose
            // disposes it.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(symbolContext);
            _orderPrototypeFactory = orderPrototypeFactory;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _symbolDefaultSizeService = symbolDefaultSizeService;
            _defaultPriceService = defaultPriceService;
            // Starts from the context's current side. The callback pushes later TradeSide sets,
            // such as those from the side buttons, back into the trade side context.
            _tradeSideField = MobileThreadSafeFields.CreateMutable(this, _tradeSideContext.Value, () => _tradeSideContext.Value = TradeSide);
            _createOrderButtonTitle = MobileThreadSafeFields.CreateMutable<string>(this);

            // Read once from the symbol present at construction; a later symbol change does not
            // update it.
            IsSellEnabled = symbolContext.Value.IsShortSellingEnabled;

            // The calculator reads the same contexts that CreateOrderCommand later uses to build
            // the order, plus the symbol status source.
            _canExecutePendingOrderCalculator = canExecutePendingOrderCalculatorFactory.Create(
                _symbolContext,
                _tradeSideContext,
                _sizeContext,
                _entryPriceContext,
                _stopLossContext,
                _takeProfitContext,
                _orderExpiryContext,
                _stopLimitRangeContext,
                _symbolStatusValueSource);
            // The calculator's CanPlaceOrder is the command's can-execute delegate, so each
            // RaiseCanExecuteChanged makes the command ask the calculator again.
            PlaceOrderCommand = mobileRelayCommandFactory.Create(PlaceOrder, _canExecutePendingOrderCalculator.CanPlaceOrder, true);
            _canExecutePendingOrderField = CalculatedFields.CreateCalculatedField(this, nameof(CanExecutePendingOrder),
                () => _canExecutePendingOrderCalculator.CanPlaceOrder());
            SelectSellCommand = mobileRelayCommandFactory.Create(() => TradeSide = TradeSide.Sell, null, true);
            SelectBuyCommand = mobileRelayCommandFactory.Create(() => TradeSide = TradeSide.Buy, null, true);

            // Each of these events can change whether an order is valid, so all of them lead to a
            // command and CanExecutePendingOrder refresh. Entry price changes also rebuild the
            // title, and trade side changes are mirrored into TradeSide.
            _tradeSideContext.ValueChanged += OnTradeSideContextValueChanged;
            _entryPriceContext.ValueChanged += OnEntryPriceValueChanged;
            _symbolStatusValueSource.Invalidated += RaisePlaceOrderCommandCanExecuteChanged;
            _serverCommunicator.IsReadyChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _stopLossContext.IsEnabledChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _stopLossContext.PipsValueChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _stopLossContext.IsGuaranteedChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _takeProfitContext.IsEnabledChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _takeProfitContext.PipsValueChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _orderExpiryContext.IsEnabledChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _orderExpiryContext.ExpiryDateTimeChanged += RaisePlaceOrderCommandCanExecuteChanged;
            _stopLimitRangeContext.ValueChanged += RaisePlaceOrderCommandCanExecuteChanged;

            // Run once so the title and can-execute state reflect any entry price already in the
            // context.
            OnEntryPriceValueChanged();
        }

        /// <summary>
        /// Created by Activate only when absent, so repeated activations reuse it. Deactivate
        /// disposes it and sets it back to null.
        /// </summary>
        public ISizeViewModel SizeViewModel
        {
            get => _sizeViewModel;
            private set
            {
                _sizeViewModel = value;
                RaisePropertyChanged(nameof(SizeViewModel));
            }
        }

        public TradeSide TradeSide
        {
            get => _tradeSideField.Get();
            set => _tradeSideField.Set(value, nameof(TradeSide));
        }

        public bool IsSellEnabled { get; }

        public bool CanExecutePendingOrder => _canExecutePendingOrderField.Value;

        public IMobileCommand PlaceOrderCommand { get; }

        public string CreateOrderButtonTitle
        {
            get => _createOrderButtonTitle.Get();
            private set => _createOrderButtonTitle.Set(value, nameof(CreateOrderButtonTitle));
        }

        public IMobileCommand SelectSellCommand { get; set; }

        public IMobileCommand SelectBuyCommand { get; set; }

        /// <summary>
        /// Steps are ordered: the calculator must know the new type and the default price must be
        /// in the context before can-execute is refreshed. Any prototype from an earlier activation
        /// is removed before one is built for the new type, so only one prototype is on the chart
        /// at a time.
        /// </summary>
        public void Activate(PendingOrderType pendingOrderType)
        {
            _pendingOrderType = pendingOrderType;
            _canExecutePendingOrderCalculator.PendingOrderType = pendingOrderType;
            // Setting a default price raises the entry price change, which rebuilds the button
            // title.
            SetDefaultPriceIfNeeded();
            PlaceOrderCommand.RaiseCanExecuteChanged();
            _canExecutePendingOrderField.Refresh();

            RemovePrototypeFromRepository();
            _orderPrototype = _orderPrototypeFactory.Create(pendingOrderType.ToOrderType(), _symbolContext, _tradeSideContext, _entryPriceContext, _sizeContext, _stopLossContext, _takeProfitContext, _orderExpiryContext, _commentContext);
            if (SizeViewModel == null)
            {
                SizeViewModel = _sizeViewModelFactory.Create(_sizeContext, _symbolContext);
            }

            // The prototype is registered with the highlighted items repository and made the
            // selected chart item; RemovePrototypeFromRepository undoes both steps.
            _orderPrototype.ShowCloseButton = true;
            _highlightedChartPriceScrollableItemsRepository.Add(_orderPrototype);
            _threadSafeChartContext.SelectedPriceScrollableItemContext.SetValue(_orderPrototype);
        }

        /// <summary>
        /// Returns every order context to its starting state for the next Activate: no entry price,
        /// the symbol's default size for the size group, Buy side, empty comment, and expiry and
        /// protections off. The stop-limit range is reset too. Clearing the entry price lets the
        /// next Activate fill a default price again.
        /// </summary>
        public void Deactivate()
        {
            RemovePrototypeFromRepository();
            _entryPriceContext.Value = default;
            _sizeContext.Value = _symbolDefaultSizeService.GetDefaultSize(_symbolContext.Value, _sizeContext.Group);
            _tradeSideContext.Value = TradeSide.Buy;
            _commentContext.Value = string.Empty;
            _orderExpiryContext.IsEnabled = false;
            _stopLossContext.IsEnabled = false;
            _takeProfitContext.IsEnabled = false;
            _stopLimitRangeContext.Reset();
            SizeViewModel?.Dispose();
            SizeViewModel = null;
        }

        /// <summary>
        /// A price already in the context is kept. Otherwise the service's default for the symbol
        /// is used, if it has one.
        /// </summary>
        private void SetDefaultPriceIfNeeded()
        {
            if (_entryPriceContext.Value.Value.HasValue)
            {
                return;
            }

            var defaultPrice = _defaultPriceService.GetDefaultPrice(_symbolContext.Value);

            if (defaultPrice == null)
            {
                return;
            }

            // The default is formatted with the symbol's digits and parsed back, so the stored
            // entry price carries only the digits the formatting kept.
            var formattedValue = _symbolContext.Value.DigitsInfo.FormatPrice(defaultPrice.Value);
            _entryPriceContext.Value = new EntryPrice(decimal.Parse(formattedValue));
        }

        /// <summary>
        /// Does nothing when no prototype exists, so Activate, Deactivate and Dispose can each call
        /// it. The chart selection is cleared before the prototype is disposed.
        /// </summary>
        private void RemovePrototypeFromRepository()
        {
            if (_orderPrototype == null)
            {
                return;
            }

            _highlightedChartPriceScrollableItemsRepository.Remove(_orderPrototype);
            _threadSafeChartContext.SelectedPriceScrollableItemContext.SetValue(null);
            _orderPrototype.Dispose();
            _orderPrototype = null;
        }

        private void OnTradeSideContextValueChanged()
        {
            TradeSide = _tradeSideContext.Value;
        }

        private void OnEntryPriceValueChanged()
        {
            // With no entry price the value is null and nothing appears between the parentheses of
            // the title.
            var entryPrice = _entryPriceContext.Value.Value?.ToQuote(_symbolContext.Value.DigitsInfo);
            CreateOrderButtonTitle = $"{_brokerSpecificStringsProvider.NewOrderButtonTitle} ({entryPrice})";
            PlaceOrderCommand.RaiseCanExecuteChanged();
            _canExecutePendingOrderField.Refresh();
        }

        /// <summary>
        /// If the account still needs activation, the service navigates there and nothing is sent.
        /// Otherwise the order built from the current contexts is executed with a notification, and
        /// the chart's selected sheet is cleared.
        /// </summary>
        private void PlaceOrder()
        {
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            var command = CreateOrderCommand();
            _tradingCommandService.ExecuteCommandWithNotification(command);
            _threadSafeChartContext.SelectedSheetContext.SetValue((ChartSheetKind?)null);
        }

        private ICreatePendingOrderCommand CreateOrderCommand()
        {
            // Precondition: an entry price is present, because the nullable price is unwrapped
            // directly.
            var entryPrice = _entryPriceContext.Value.Value.Value.ToQuote(_symbolContext.Value.DigitsInfo);
            // Every branch takes the current contexts. Limit orders carry no trigger method, stop
            // and stop-limit orders pass the entry price context's trigger method, and only
            // stop-limit orders add the stop-limit range.
            switch (_pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return _orderCommandFactory.CreateLimitPendingOrderCommand("CreateOrderWindow", _symbolContext.Value, _sizeContext.Value, entryPrice, _tradeSideContext.Value, _orderExpiryContext.UtcExpiryDateTime, _commentContext.Value, _stopLossContext.CreateProtection(), _takeProfitContext.CreateProtection());

                case PendingOrderType.Stop:
                    return _orderCommandFactory.CreateStopPendingOrderCommand("CreateOrderWindow", _symbolContext.Value, _sizeContext.Value, entryPrice, _entryPriceContext.OrderTriggerMethod, _tradeSideContext.Value, _orderExpiryContext.UtcExpiryDateTime, _commentContext.Value, _stopLossContext.CreateProtection(), _takeProfitContext.CreateProtection());

                case PendingOrderType.StopLimit:
                    return _orderCommandFactory.CreateStopLimitPendingOrderCommand("CreateOrderWindow", _symbolContext.Value, _sizeContext.Value, entryPrice, _entryPriceContext.OrderTriggerMethod, _tradeSideContext.Value, _orderExpiryContext.UtcExpiryDateTime, _commentContext.Value, _stopLossContext.CreateProtection(), _takeProfitContext.CreateProtection(), _stopLimitRangeContext.Value);
                default:
                    // Reached for any order type other than the three handled here.
                    throw new InvalidOperationException($"Invalid pending order type {_pendingOrderType}");
            }
        }

        /// <summary>
        /// Shared handler for most subscribed events. It refreshes the command and the cached
        /// CanExecutePendingOrder together.
        /// </summary>
        private void RaisePlaceOrderCommandCanExecuteChanged()
        {
            PlaceOrderCommand.RaiseCanExecuteChanged();
            _canExecutePendingOrderField.Refresh();
        }

        /// <summary>
        /// Quote changes on either side trigger the refresh; the quote type is not used.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            RaisePlaceOrderCommandCanExecuteChanged();
        }

        /// <summary>
        /// Detaches every handler the constructor attached, then removes the prototype and disposes
        /// the owned objects, including the status source created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _tradeSideContext.ValueChanged -= OnTradeSideContextValueChanged;
            _entryPriceContext.ValueChanged -= OnEntryPriceValueChanged;
            _symbolStatusValueSource.Invalidated -= RaisePlaceOrderCommandCanExecuteChanged;
            _serverCommunicator.IsReadyChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _stopLossContext.IsEnabledChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _stopLossContext.PipsValueChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _stopLossContext.IsGuaranteedChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _takeProfitContext.IsEnabledChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _takeProfitContext.PipsValueChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _orderExpiryContext.IsEnabledChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _orderExpiryContext.ExpiryDateTimeChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            _stopLimitRangeContext.ValueChanged -= RaisePlaceOrderCommandCanExecuteChanged;
            RemovePrototypeFromRepository();
            PlaceOrderCommand.Dispose();
            _canExecutePendingOrderCalculator.Dispose();
            SizeViewModel?.Dispose();
            _tradeSideField.Dispose();
            _createOrderButtonTitle.Dispose();
            _symbolStatusValueSource.Dispose();
            SelectSellCommand.Dispose();
            SelectBuyCommand.Dispose();
        }
    }
}
