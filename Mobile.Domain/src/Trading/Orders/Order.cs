/*
 * Mutable client-side model of one order. Id, symbol, type, side and open time are fixed at
 * construction, and every other server value is replaced at once by Update. Quote tracking follows
 * the handler count of Recalculated: the first handler subscribes to the symbol and removing the
 * last one unsubscribes. An order with no handlers therefore holds no reference from its symbol,
 * and its Distance refreshes only through Update or an explicit Recalculate.
 */
using System;
using System.Diagnostics;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;

namespace Mobile.Domain.Trading.Orders
{
    /// <summary>
    /// An order as the server sent it. Server values change through <see cref="Update"/> (raises Updated);
    /// the distance from the market through <see cref="Recalculate"/> (raises Recalculated), which each quote of the
    /// symbol runs while Recalculated has handlers.
    /// </summary>
    [DebuggerDisplay("OID{Id} {OrderType} {SymbolName} {TradeSide}")]
    public class Order : IOrder, IHasUtcLastUpdateTime
    {
        public Order(long id, ISymbol symbol, OrderType orderType, OrderStatus status, bool isPending, TradeSide tradeSide,
            decimal entryPrice, decimal? executionPrice, Size submittedSize, Size executedSize, DateTime openTime,
            DateTime? expireDate, decimal? slippageInPips, OrderTriggerMethod? stopTriggerMethod, decimal? stopLoss,
            decimal? stopLossInPips, bool isStopLossTrailing, bool isGuaranteedStopLoss,
            OrderTriggerMethod? stopLossTriggerMethod, decimal? takeProfit, decimal? takeProfitInPips, string comment,
            DateTime utcLastUpdateTime)
        {
            Id = id;
            Symbol = symbol;
            OrderType = orderType;
            Status = status;
            IsPending = isPending;
            TradeSide = tradeSide;
            EntryPrice = entryPrice;
            ExecutionPrice = executionPrice;
            SubmittedSize = submittedSize;
            ExecutedSize = executedSize;
            OpenTime = openTime;
            ExpireDate = expireDate;
            SlippageInPips = slippageInPips;
            StopTriggerMethod = stopTriggerMethod;
            StopLoss = stopLoss;
            StopLossInPips = stopLossInPips;
            IsStopLossTrailing = isStopLossTrailing;
            IsGuaranteedStopLoss = isGuaranteedStopLoss;
            StopLossTriggerMethod = stopLossTriggerMethod;
            TakeProfit = takeProfit;
            TakeProfitInPips = takeProfitInPips;
            Comment = comment;
            UtcLastUpdateTime = utcLastUpdateTime;
        }

        /// <summary>
        /// Backing delegate for Recalculated. Null means no handlers, which is the signal to add or
        /// drop the quote subscription.
        /// </summary>
        private Action _recalculated;

        public event Action Updated;

        public event Action Recalculated
        {
            add
            {
                // Subscribes only for the first handler, so the symbol holds a single
                // OnQuotesChanged however many handlers there are. A null Symbol means there are
                // no quotes to follow.
                if (_recalculated == null && Symbol != null)
                    Symbol.QuotesChanged += OnQuotesChanged;
                _recalculated += value;
            }
            remove
            {
                // Removes the handler first, then unsubscribes if none are left. Removing a
                // handler that was never added leaves the delegate unchanged.
                _recalculated -= value;
                if (_recalculated == null && Symbol != null)
                    Symbol.QuotesChanged -= OnQuotesChanged;
            }
        }

        public long Id { get; }
        public ISymbol Symbol { get; }
        /// <summary>
        /// Null when Symbol is null.
        /// </summary>
        public string SymbolName => Symbol?.Name;
        public OrderType OrderType { get; }
        /// <summary>
        /// The enum member's name, for example StopLimit.
        /// </summary>
        public string TypeString => OrderType.ToString();
        public TradeSide TradeSide { get; }
        public DateTime OpenTime { get; }

        public OrderStatus Status { get; private set; }
        public bool IsPending { get; private set; }
        public decimal EntryPrice { get; private set; }
        public decimal? ExecutionPrice { get; private set; }
        public Size SubmittedSize { get; private set; }
        public Size ExecutedSize { get; private set; }
        public DateTime? ExpireDate { get; private set; }
        public decimal? SlippageInPips { get; private set; }
        public OrderTriggerMethod? StopTriggerMethod { get; private set; }
        public decimal? StopLoss { get; private set; }
        public decimal? StopLossInPips { get; private set; }
        public bool IsStopLossTrailing { get; private set; }
        public bool IsGuaranteedStopLoss { get; private set; }
        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }
        public decimal? TakeProfit { get; private set; }
        public decimal? TakeProfitInPips { get; private set; }
        public string Comment { get; private set; }
        public DateTime UtcLastUpdateTime { get; private set; }
        /// <summary>
        /// Set only by Recalculate, so it stays null until that first runs.
        /// </summary>
        public decimal? Distance { get; private set; }

        /// <summary>
        /// Takes the server values of a newer copy of this order (same id) and raises Updated.
        /// </summary>
        public void Update(IOrder source)
        {
            Status = source.Status;
            IsPending = source.IsPending;
            EntryPrice = source.EntryPrice;
            ExecutionPrice = source.ExecutionPrice;
            SubmittedSize = source.SubmittedSize;
            ExecutedSize = source.ExecutedSize;
            ExpireDate = source.ExpireDate;
            SlippageInPips = source.SlippageInPips;
            StopTriggerMethod = source.StopTriggerMethod;
            StopLoss = source.StopLoss;
            StopLossInPips = source.StopLossInPips;
            IsStopLossTrailing = source.IsStopLossTrailing;
            IsGuaranteedStopLoss = source.IsGuaranteedStopLoss;
            StopLossTriggerMethod = source.StopLossTriggerMethod;
            TakeProfit = source.TakeProfit;
            TakeProfitInPips = source.TakeProfitInPips;
            Comment = source.Comment;
            // A source that carries no last-update time leaves the current one in place.
            if (source is IHasUtcLastUpdateTime withTime)
                UtcLastUpdateTime = withTime.UtcLastUpdateTime;

            // Updated fires before Recalculate, so its handlers still see the previous Distance.
            Updated?.Invoke();
            // Runs even with no quote change, so Recalculated follows every Update.
            Recalculate();
        }

        /// <summary>
        /// Distance in pips of the entry price from the price the order fills at (ask for buy, bid for sell);
        /// null while that quote is missing.
        /// </summary>
        public void Recalculate()
        {
            var quote = TradeSide == TradeSide.Buy ? Symbol?.Ask : Symbol?.Bid;
            // A missing symbol, digits info or pip size all become zero, which the next line
            // treats as unknown instead of dividing by it.
            var pipSize = Symbol?.DigitsInfo?.PipSize ?? 0m;
            // Unsigned, so the result is the same on either side of the market: entry 1.1050, ask
            // 1.1000 and pip 0.0001 give 50 for a buy.
            Distance = quote == null || pipSize == 0m ? (decimal?) null : Math.Abs(EntryPrice - quote.Value.Value) / pipSize;

            // Raised whether or not Distance changed, including when it has just become null.
            _recalculated?.Invoke();
        }

        /// <summary>
        /// The quote type is ignored, so any quote change recomputes the distance.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType) => Recalculate();
    }
}
