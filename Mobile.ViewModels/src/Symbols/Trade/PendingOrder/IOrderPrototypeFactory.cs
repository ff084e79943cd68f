using Mobile.Domain.Context;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Symbols.Trade.PendingOrder
{
    public interface IOrderPrototypeFactory
    {
        /// <summary>
        /// A not yet placed pending order that reads its values live from the given contexts.
        /// </summary>
        IOrderPrototype Create(OrderType orderType, ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext, ISizeContext sizeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext, ICommentContext commentContext);
    }
}
