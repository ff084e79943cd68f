/*
 * Creates a symbol take profit editor for market orders from symbol, trade side, take profit and
 * size contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    public interface IMarketOrderTakeProfitViewModelFactory
    {
        ISymbolTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITakeProfitContext takeProfitContext, ISizeContext sizeContext);
    }
}
