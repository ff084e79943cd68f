/*
 * Builds the variant deal ticket tab from ten contexts and a signal-link flag. Unlike the market
 * and limit tab factories, it puts the after-placement navigation context before the stop-limit
 * range context and the flag last. An argument list written for one of those factories therefore
 * does not fit this one.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    public interface IElronexNewDealTicketTabViewModelFactory
    {
        IElronexNewDealTicketTabViewModel Create(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext, 
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, 
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink);
    }
}
