/*
 * Decides from the current values of its contexts whether a pending-order ticket may be placed. It
 * subscribes to nothing and caches nothing, so each call reads the values fresh. Its owner must
 * set PendingOrderType, which selects the checks that apply.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// A pending order can be placed while the symbol is not disabled, the ticket has a size and,
    /// except for a market-on-open order, an entry price; a stop limit order also needs its range.
    /// </summary>
    public sealed class CanExecutePendingOrderCalculator : ICanExecutePendingOrderCalculator
    {
        private readonly ISymbolContext _symbolContext;
        private readonly ISizeContext _sizeContext;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IStopLimitRangeContext _stopLimitRangeContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;

        public CanExecutePendingOrderCalculator(ISymbolContext symbolContext, ISizeContext sizeContext, IEntryPriceContext entryPriceContext,
            IStopLimitRangeContext stopLimitRangeContext, ISymbolStatusValueSource symbolStatusValueSource)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _entryPriceContext = entryPriceContext;
            _stopLimitRangeContext = stopLimitRangeContext;
            _symbolStatusValueSource = symbolStatusValueSource;
        }

        /// <summary>
        /// Holds the enum's default value until the owner assigns it. The factory does not set it.
        /// </summary>
        public PendingOrderType PendingOrderType { get; set; }

        public bool CanPlaceOrder()
        {
            // A missing symbol or a missing status blocks placing, just as a disabled symbol does.
            if (_symbolContext.Value == null || _symbolStatusValueSource.Value == null
                || _symbolStatusValueSource.Value.SymbolState.IsSymbolDisabled())
                return false;

            if (_sizeContext.Value == null || _sizeContext.Value.IsZero)
                return false;

            // Blocks placing when the entry price wrapper is null or its inner value is null. A
            // market-on-open order skips this check.
            if (PendingOrderType != PendingOrderType.MarketOnOpen && _entryPriceContext.Value?.Value == null)
                return false;

            // Example: a stop limit order with a range of 0 is blocked, while one with a range of
            // 5 passes. Any other order type ignores the range.
            return PendingOrderType != PendingOrderType.StopLimit || _stopLimitRangeContext.Value > 0;
        }

        /// <summary>
        /// Nothing to release, because the calculator holds no subscriptions.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
