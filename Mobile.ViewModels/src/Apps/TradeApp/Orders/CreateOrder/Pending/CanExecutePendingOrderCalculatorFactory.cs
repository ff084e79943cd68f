/*
 * Builds a new pending-order calculator on each call. Of the contexts it receives, only the
 * symbol, size, entry price, stop-limit range and status are passed on. The trade side, stop loss,
 * take profit and expiry contexts are dropped.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public class CanExecutePendingOrderCalculatorFactory : ICanExecutePendingOrderCalculatorFactory
    {
        public ICanExecutePendingOrderCalculator Create(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            ISizeContext sizeContext,
            IEntryPriceContext entryPriceContext,
            IStopLossContext stopLossContext,
            ITakeProfitContext takeProfitContext,
            IOrderExpiryContext orderExpiryContext,
            IStopLimitRangeContext stopLimitRangeContext,
            ISymbolStatusValueSource symbolStatusContextValueSource)
        {
            // The returned calculator still has the default PendingOrderType, so the caller has to
            // set it.
            return new CanExecutePendingOrderCalculator(symbolContext, sizeContext, entryPriceContext, stopLimitRangeContext,
                symbolStatusContextValueSource);
        }
    }
}
