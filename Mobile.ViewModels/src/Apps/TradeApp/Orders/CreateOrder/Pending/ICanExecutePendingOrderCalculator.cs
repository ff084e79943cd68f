/*
 * Decides whether a pending order can be placed. The factory wires the calculator to nine inputs:
 * eight contexts (symbol, side, size, entry price, stop loss, take profit, expiry and stop-limit
 * range) plus a symbol status value source. PendingOrderType is settable, so it can be switched
 * after creation.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public interface ICanExecutePendingOrderCalculator : System.IDisposable
    {
        PendingOrderType PendingOrderType { get; set; }

        bool CanPlaceOrder();
    }

    public interface ICanExecutePendingOrderCalculatorFactory
    {
        ICanExecutePendingOrderCalculator Create(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            ISizeContext sizeContext,
            IEntryPriceContext entryPriceContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLimitRangeContext stopLimitRangeContext,
            ISymbolStatusValueSource symbolStatusContextValueSource);
    }
}
