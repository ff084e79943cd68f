/*
 * Builds one stop pending order tab from the contexts that every tab of an order form shares. The
 * caller passes the same context instances to each tab, so a value edited on one tab is also there
 * on the others. The stop loss context comes before the take profit and expiry contexts here.
 */
using Mobile.Domain.Traders;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop
{
    public interface INewStopPendingOrderTabViewModelFactory
    {
        /// <summary>
        /// The stop limit range context is accepted here even though a stop tab exposes no limit
        /// range.
        /// </summary>
        INewStopPendingOrderTabViewModel Create(IContext<Mobile.Domain.Traders.TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext, ICommentContext commentContext, IEntryPriceContext entryPriceContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext, IOrderExpiryContext orderExpiryContext, IStopLimitRangeContext stopLimitRangeContext, bool isSignalLink, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext);
    }
}
