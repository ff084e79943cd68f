/*
 * Builds the market range view model from symbol, trade side and size contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderMarketRangeViewModelFactory
    {
        ICreateOrderMarketRangeViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ISizeContext sizeContext);
    }
}
