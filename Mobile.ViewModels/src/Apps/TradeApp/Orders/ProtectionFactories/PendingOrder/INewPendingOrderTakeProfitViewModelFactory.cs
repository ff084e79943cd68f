/*
 * Creates a take profit editor for new pending orders, taking the symbol, trade side, entry price,
 * size and take profit contexts in that order.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    public interface INewPendingOrderTakeProfitViewModelFactory
    {
        ISymbolTakeProfitViewModel Create( ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext, ISizeContext sizeContext, ITakeProfitContext takeProfitContext);
    }
}
