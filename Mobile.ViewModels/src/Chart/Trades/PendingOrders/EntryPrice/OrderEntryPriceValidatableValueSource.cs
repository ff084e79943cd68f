/*
 * Keeps a pending order's dragged entry price together with a validity flag, recalculated on each
 * drag step and on each quote change of the order's symbol. The flag is judged against the current
 * bid and ask for the order's trade command. IsValidValueChanged fires only when the flag flips.
 * Dispose removes the quotes handler.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice
{
    /// <summary>
    /// Holds the entry price being dragged (null while no drag is in progress). The value is valid
    /// while the dragged price, or the order's own price, is a valid entry against the current spot.
    /// </summary>
    [Export(InstanceKind.SingleInstancePerContext, "Chart", typeof(IOrderEntryPriceValidatableValueSource))]
    public class OrderEntryPriceValidatableValueSource : ValueSourcePerDependency<double?>, IOrderEntryPriceValidatableValueSource
    {
        private readonly IOrder _order;
        /// <summary>
        /// Null means no drag is in progress; only SetDirtyValue changes it.
        /// </summary>
        private double? _dirtyValue;

        public OrderEntryPriceValidatableValueSource(IOrder order) : base(ThreadKind.Main)
        {
            _order = order;
            // Computed before subscribing, so the first quote change compares against a real
            // result rather than the default false.
            IsValidValue = CalculateIsValidValue();
            _order.Symbol.QuotesChanged += OnQuotesChanged;
        }

        public bool IsValidValue { get; private set; }

        public event Action IsValidValueChanged;

        public void SetDirtyValue(double? dirtyValue)
        {
            _dirtyValue = dirtyValue;
            // The value is invalidated first, and the flag is updated after.
            Invalidate();
            UpdateIsValidValue();
        }

        protected override double? CalculateValue()
        {
            return _dirtyValue;
        }

        private void OnQuotesChanged(QuoteType quoteType)
        {
            UpdateIsValidValue();
        }

        private void UpdateIsValidValue()
        {
            var isValidValue = CalculateIsValidValue();
            // Equal results return early, so a quote tick that leaves validity unchanged raises
            // nothing.
            if (isValidValue == IsValidValue)
            {
                return;
            }

            IsValidValue = isValidValue;
            IsValidValueChanged.Raise();
        }

        private bool CalculateIsValidValue()
        {
            var tradeCommand = _order.TradeSide.ToTradeCommand(_order.OrderType.ToPendingOrderType());
            // A dragged value wins over the stored price and is converted to decimal;
            // SetDirtyValue(null) falls back to EntryPrice.
            var entryPrice = _dirtyValue.HasValue ? (decimal)_dirtyValue.Value : _order.EntryPrice;
            return TradeOperationHelper.IsEntryPriceValidForSpot(tradeCommand, _order.Symbol.Bid, _order.Symbol.Ask, entryPrice);
        }

        public override void Dispose()
        {
            _order.Symbol.QuotesChanged -= OnQuotesChanged;
            base.Dispose();
        }
    }
}
