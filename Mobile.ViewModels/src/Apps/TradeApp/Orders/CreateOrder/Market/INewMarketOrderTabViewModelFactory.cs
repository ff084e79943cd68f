using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewMarketOrderTabViewModelFactory
    {
        /// <summary>
        /// Takes ten contexts plus isSignalLink. The after-place context comes last here, whereas
        /// the Elronex factory puts it before stopLimitRangeContext.
        /// </summary>
        INewMarketOrderTabViewModel Create(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IStopLimitRangeContext stopLimitRangeContext,
            bool isSignalLink,
            IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext);
    }
}
