/*
 * Builds one stop limit pending order tab from the shared contexts of an order form. The parameter
 * order differs from the stop factory: the stop limit range context comes right after the entry
 * price context, and the stop loss, take profit and expiry contexts follow it.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit
{
    public interface INewStopLimitPendingOrderTabViewModelFactory
    {
        INewStopLimitPendingOrderTabViewModel Create(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext, ICommentContext commentContext, IEntryPriceContext entryPriceContext, IStopLimitRangeContext stopLimitRangeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext, IOrderExpiryContext orderExpiryContext, bool isSignalLink, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext);
    }
}
