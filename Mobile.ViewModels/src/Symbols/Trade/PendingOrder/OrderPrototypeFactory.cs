/*
 * Container-registered factory that turns a set of order-entry contexts into an OrderPrototype. It
 * holds no state and passes every argument straight to the constructor in the same order.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Symbols.Trade.PendingOrder
{
    /// <summary>
    /// Registered in the container under IOrderPrototypeFactory. Create keeps nothing between
    /// calls, so one instance serves every caller.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IOrderPrototypeFactory))]
    public class OrderPrototypeFactory : IOrderPrototypeFactory
    {
        public IOrderPrototype Create(OrderType orderType, ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, ISizeContext sizeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext, ICommentContext commentContext)
        {
            return new OrderPrototype(orderType, symbolContext, tradeSideContext, entryPriceContext, sizeContext, stopLossContext,
                takeProfitContext, orderExpiryContext, commentContext);
        }
    }
}
