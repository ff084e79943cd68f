/*
 * Creates the market order button description from the ticket's symbol, size and side contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    public interface IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory
    {
        IPlaceOrderButtonDescriptionForMarketOrderValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext);
    }
}
