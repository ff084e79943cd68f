/*
 * Builds a new position prototype from a symbol instance rather than a symbol context, plus trade
 * side, size, stop loss, take profit and comment contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewPositionPrototypeFactory
    {
        INewPositionPrototype Create(ISymbol symbol, IContext<TradeSide> tradeSideContext, ISizeContext sizeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext, ICommentContext commentContext);
    }
}
