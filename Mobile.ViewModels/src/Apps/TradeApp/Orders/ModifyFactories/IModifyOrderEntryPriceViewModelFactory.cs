/*
 * Creates the entry price editor for modifying an order from four contexts: the order, the trade
 * side, the symbol and the entry price.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories
{
    public interface IModifyOrderEntryPriceViewModelFactory
    {
        IModifyOrderEntryPriceViewModel Create(IContext<IOrder> orderContext, IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, IEntryPriceContext entryPriceContext);
    }
}
