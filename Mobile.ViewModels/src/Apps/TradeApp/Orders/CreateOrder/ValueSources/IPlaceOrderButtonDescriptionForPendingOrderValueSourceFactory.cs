/*
 * Creates the pending order button description; it takes the entry price context as well as
 * symbol, size and side, because the price shown comes from that context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    public interface IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory
    {
        IPlaceOrderButtonDescriptionForPendingOrderValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
