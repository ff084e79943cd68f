/*
 * Adapts the live order-entry contexts to the order interface, so the pending order being entered
 * can be drawn like a placed one. Every property reads its context on demand. Only the open time,
 * the update time and the slippage are stored here. ExecutionPrice, ExecutedSize and Distance are
 * always null, and the status is fixed as accepted and pending. Every change event of every
 * context goes to one handler, which refreshes the update time and raises both events until
 * Dispose detaches it.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Symbols.Trade.PendingOrder
{
    /// <summary>
    /// Preview of the pending order being entered, built from the order-entry contexts so the chart can
    /// show it as an order. Setters write back into the contexts; any context change raises Updated.
    /// </summary>
    public sealed class OrderPrototype : IOrderPrototype
    {
        /// <summary>
        /// Every preview reports this Id.
        /// </summary>
        public const long PrototypeId = -1;

        /// <summary>
        /// The contexts are held by reference, and every getter reads them live, so the preview
        /// always shows the current entry state.
        /// </summary>
        private readonly ICommentContext _commentContext;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IOrderExpiryContext _orderExpiryContext;
        private readonly ISizeContext _sizeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ITakeProfitContext _takeProfitContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public OrderPrototype(OrderType orderType, ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, ISizeContext sizeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext, ICommentContext commentContext)
        {
            OrderType = orderType;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceContext = entryPriceContext;
            _sizeContext = sizeContext;
            _stopLossContext = stopLossContext;
            _takeProfitContext = takeProfitContext;
            _orderExpiryContext = orderExpiryContext;
            _commentContext = commentContext;
            // OpenTime and the first UtcLastUpdateTime share one timestamp. OpenTime never changes
            // after this, while UtcLastUpdateTime moves on every OnChanged.
            OpenTime = UtcLastUpdateTime = DateTime.UtcNow;

            // There are twelve subscriptions, all to OnChanged, and Dispose removes the same
            // twelve. An event added here must also be removed there, or the context keeps this
            // object reachable and keeps calling it.
            _symbolContext.ValueChanged += OnChanged;
            _tradeSideContext.ValueChanged += OnChanged;
            _entryPriceContext.ValueChanged += OnChanged;
            _entryPriceContext.OrderTriggerMethodChanged += OnChanged;
            _sizeContext.ValueChanged += OnChanged;
            _stopLossContext.IsEnabledChanged += OnChanged;
            _stopLossContext.PipsValueChanged += OnChanged;
            _takeProfitContext.IsEnabledChanged += OnChanged;
            _takeProfitContext.PipsValueChanged += OnChanged;
            _orderExpiryContext.IsEnabledChanged += OnChanged;
            _orderExpiryContext.ExpiryDateTimeChanged += OnChanged;
            _commentContext.ValueChanged += OnChanged;
        }

        public event Action Updated;

        public event Action Recalculated;

        public long Id => PrototypeId;

        public DateTime UtcLastUpdateTime { get; private set; }

        public bool ShowCloseButton { get; set; }

        public ISymbol Symbol => _symbolContext.Value;

        public string SymbolName => Symbol?.Name;

        public OrderType OrderType { get; }

        public string TypeString => OrderType.ToString();

        public OrderStatus Status => OrderStatus.Accepted;

        public bool IsPending => true;

        public TradeSide TradeSide => _tradeSideContext.Value;

        /// <summary>
        /// Falls back to 0 when the context holds no entry price, and StopLoss and TakeProfit are
        /// then computed against that 0.
        /// </summary>
        public decimal EntryPrice => _entryPriceContext.Value?.Value ?? 0;

        public decimal? ExecutionPrice => null;

        public Size SubmittedSize => _sizeContext.Value;

        public Size ExecutedSize => null;

        public DateTime OpenTime { get; }

        public DateTime? ExpireDate => _orderExpiryContext.UtcExpiryDateTime;

        public decimal? Distance => null;

        /// <summary>
        /// No context backs this value, so it changes only through SetSlippageInPips.
        /// </summary>
        public decimal? SlippageInPips { get; private set; }

        public OrderTriggerMethod? StopTriggerMethod => _entryPriceContext.OrderTriggerMethod;

        /// <summary>
        /// Null while stop loss is off. Otherwise the context turns its pips into a price from the
        /// side, the symbol digits and EntryPrice, recomputed on every read.
        /// </summary>
        public decimal? StopLoss => _stopLossContext.IsEnabled ? _stopLossContext.GetPrice(TradeSide, Symbol.DigitsInfo, EntryPrice) : null;

        /// <summary>
        /// Reports the pips only while enabled. The trailing, guaranteed and trigger values below
        /// are passed through whether stop loss is enabled or not.
        /// </summary>
        public decimal? StopLossInPips => _stopLossContext.IsEnabled ? _stopLossContext.PipsValue : null;

        public bool IsStopLossTrailing => _stopLossContext.IsTrailing;

        public bool IsGuaranteedStopLoss => _stopLossContext.IsGuaranteed;

        public OrderTriggerMethod? StopLossTriggerMethod => _stopLossContext.TriggerMethod;

        public decimal? TakeProfit => _takeProfitContext.IsEnabled ? _takeProfitContext.GetPrice(TradeSide, Symbol.DigitsInfo, EntryPrice) : null;

        public decimal? TakeProfitInPips => _takeProfitContext.IsEnabled ? _takeProfitContext.PipsValue : null;

        public string Comment => _commentContext.Value;

        /// <summary>
        /// These setters only write to their context and never call OnChanged themselves, so
        /// Updated then depends on the context raising its change event.
        /// </summary>
        public void SetEntryPrice(EntryPrice value) => _entryPriceContext.Value = value;

        public void SetStopLossEnabled(bool enabled) => _stopLossContext.IsEnabled = enabled;

        public void SetStopLossPipsValue(decimal pipsValue) => _stopLossContext.PipsValue = pipsValue;

        public void SetTakeProfitEnabled(bool enabled) => _takeProfitContext.IsEnabled = enabled;

        public void SetTakeProfitPipsValue(decimal pipsValue) => _takeProfitContext.PipsValue = pipsValue;

        public void SetSlippageInPips(decimal slippageInPips)
        {
            // Slippage has no context event to rely on, so this setter calls OnChanged directly
            // after storing the value.
            SlippageInPips = slippageInPips;
            OnChanged();
        }

        /// <summary>
        /// A single handler serves all context events. It stamps UtcLastUpdateTime first and then
        /// raises Updated and Recalculated in that order, so listeners to either event see the new
        /// timestamp.
        /// </summary>
        private void OnChanged()
        {
            UtcLastUpdateTime = DateTime.UtcNow;
            Updated.Raise();
            Recalculated.Raise();
        }

        /// <summary>
        /// Only unsubscribes. The contexts are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.ValueChanged -= OnChanged;
            _tradeSideContext.ValueChanged -= OnChanged;
            _entryPriceContext.ValueChanged -= OnChanged;
            _entryPriceContext.OrderTriggerMethodChanged -= OnChanged;
            _sizeContext.ValueChanged -= OnChanged;
            _stopLossContext.IsEnabledChanged -= OnChanged;
            _stopLossContext.PipsValueChanged -= OnChanged;
            _takeProfitContext.IsEnabledChanged -= OnChanged;
            _takeProfitContext.PipsValueChanged -= OnChanged;
            _orderExpiryContext.IsEnabledChanged -= OnChanged;
            _orderExpiryContext.ExpiryDateTimeChanged -= OnChanged;
            _commentContext.ValueChanged -= OnChanged;
        }
    }
}
