
/*
 * Builds a pending order view model for the chart sheet from a thread-safe chart context and nine
 * separate contexts. Each context carries one part of the order: symbol, trade side, expiry, size,
 * entry price, comment, stop limit range, stop loss and take profit.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Context;
    using Mobile.Domain.Traders;
    using Mobile.Domain.Trading;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
    using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
    using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
    using Mobile.ViewModels.Chart.FullScreenChart;
    using Mobile.ViewModels.Chart.Tablet;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Controls.SizeControl;
    using Mobile.ViewModels.Kyc;
    using Mobile.ViewModels.Localization;
    using Mobile.ViewModels.Orders.Factories;
    using Mobile.ViewModels.Symbols.Status;
    using Mobile.ViewModels.Symbols.Trade.PendingOrder;

    public interface IChartSheetPendingOrderViewModelFactory
    {
        /// <summary>
        /// There are ten positional parameters, but each context has its own type, so swapped
        /// arguments fail to compile instead of passing silently.
        /// </summary>
        ISymbolPendingOrderViewModel Create(IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IOrderExpiryContext orderExpiryContext, ISizeContext sizeContext, IEntryPriceContext entryPriceContext, ICommentContext commentContext, IStopLimitRangeContext stopLimitRangeContext, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext);
    }
}
