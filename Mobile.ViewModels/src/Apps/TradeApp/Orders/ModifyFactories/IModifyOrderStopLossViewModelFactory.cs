/*
 * Creates the stop loss editor for modifying an order; it takes the order, symbol, trade side,
 * entry price, size and stop loss contexts, in that order.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories
{
    public interface IModifyOrderStopLossViewModelFactory
    {
        IModifyOrderStopLossViewModel Create(IContext<IOrder> orderContext, ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext, ISizeContext sizeContext, IStopLossContext stopLossContext);
    }
}
