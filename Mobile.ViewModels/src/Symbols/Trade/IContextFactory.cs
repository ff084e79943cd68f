
/*
 * Creates order contexts one at a time. The size, trade side, comment and entry price contexts
 * start from a given value, and size also takes a default order size group. The stop loss, take
 * profit, stop limit range and order expiry contexts take no argument. The types it returns match
 * the context parameters of IChartSheetPendingOrderViewModelFactory.Create.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.Domain.Protection;
    using Mobile.Domain.Sizes;
    using Mobile.Domain.Time;
    using Mobile.Domain.Traders;
    using Mobile.Domain.Trading;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

    public interface IContextFactory
    {
        ISizeContext CreateSizeContext(Size size, DefaultOrderSizeGroup group);
        IContext<TradeSide> CreateTradeSideContext(TradeSide tradeSide);
        ICommentContext CreateCommentContext(string value);
        IEntryPriceContext CreateEntryPriceContext(EntryPrice value);
        IStopLossContext CreateStopLossContext();
        ITakeProfitContext CreateTakeProfitContext();
        IStopLimitRangeContext CreateStopLimitRangeContext();
        IOrderExpiryContext CreateOrderExpiryContext();
    }
}
