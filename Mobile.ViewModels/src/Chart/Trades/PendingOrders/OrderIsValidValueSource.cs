/*
 * Decides whether an order's entry price is acceptable against the symbol's current bid and ask
 * for its side and pending order type. The price checked is the dragged override when one is set,
 * and the order's stored entry price otherwise. The result is recalculated whenever quotes change
 * or the override is invalidated, and Dispose removes both subscriptions.
 */
using Core.Tools.Threading;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public class OrderIsValidValueSource : ValueSourcePerDependency<bool>, IOrderIsValidValueSource
    {
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
        private readonly IOrder _order;
        private readonly ISymbol _symbolModel;

        public OrderIsValidValueSource(
            IOrder order,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
            : base(default(ThreadKind))
        {
            _order = order;
            // The symbol is stored once so that Dispose unsubscribes from the same instance it
            // subscribed to.
            _symbolModel = order.Symbol;
            _entryPriceValidatableValueSource = entryPriceValidatableValueSource;

            _symbolModel.QuotesChanged += OnQuotesChanged;
            _entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableChanged;
        }

        private void OnQuotesChanged(QuoteType obj)
        {
            Invalidate();
        }

        private void OnEntryPriceValidatableChanged()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            // The order's side and its pending order type together give the trade command that the
            // spot-price check needs.
            var tradeCommand = _order.TradeSide.ToTradeCommand(_order.OrderType.ToPendingOrderType());
            // The override is a nullable double and is cast to decimal to match the order's
            // EntryPrice type.
            var entryPrice =
                _entryPriceValidatableValueSource.Value.HasValue
                    ? (decimal)_entryPriceValidatableValueSource.Value.Value
                    : _order.EntryPrice;

            return
                TradeOperationHelper.IsEntryPriceValidForSpot(tradeCommand, _symbolModel.Bid, _symbolModel.Ask,
                    entryPrice);
        }

        public override void Dispose()
        {
            _entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableChanged;
            _symbolModel.QuotesChanged -= OnQuotesChanged;

            base.Dispose();
        }
    }
}
