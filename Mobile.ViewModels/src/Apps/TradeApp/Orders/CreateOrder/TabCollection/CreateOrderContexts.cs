/*
 * Groups the context objects that one order form hands to each of its tabs. The properties are
 * init-only, so the set is fixed once the object initializer has run.
 */
using System;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    /// <summary>
    /// The values all tabs of one order form share, so switching tabs keeps symbol, side, size,
    /// price, protections and comment.
    /// </summary>
    public sealed class CreateOrderContexts : IDisposable
    {
        public ISymbolContext SymbolContext { get; init; }
        public Mobile.Domain.Context.IContext<TradeSide> TradeSideContext { get; init; }
        public ISizeContext SizeContext { get; init; }
        public ICommentContext CommentContext { get; init; }
        public IEntryPriceContext EntryPriceContext { get; init; }
        public IOrderExpiryContext OrderExpiryContext { get; init; }
        public IStopLossContext StopLossContext { get; init; }
        public ITakeProfitContext TakeProfitContext { get; init; }
        public IStopLimitRangeContext StopLimitRangeContext { get; init; }
        public bool IsSignalLink { get; init; }
        public IAfterPlaceOrderNavigationActionContext AfterPlaceOrderNavigationActionContext { get; init; }

        /// <summary>
        /// Only the expiry and symbol contexts are disposed here. The null-conditional calls let an
        /// instance built without them be disposed without an exception.
        /// </summary>
        public void Dispose()
        {
            OrderExpiryContext?.Dispose();
            SymbolContext?.Dispose();
        }
    }
}
