/*
 * Builds the limit pending order tab from nine contexts, then a signal-link flag, then the
 * after-placement navigation context. Compared with the market tab factory, the expiry context
 * comes after stop loss and take profit, so positional calls must follow this order.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit
{
    public interface INewLimitPendingOrderTabViewModelFactory
    {
        INewLimitPendingOrderTabViewModel Create(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext);
    }
}
