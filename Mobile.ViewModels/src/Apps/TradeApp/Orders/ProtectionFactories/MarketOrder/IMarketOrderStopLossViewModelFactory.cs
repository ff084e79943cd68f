/*
 * Creates a symbol stop loss editor for market orders from symbol, size, trade side and stop loss
 * contexts, with no entry price context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    public interface IMarketOrderStopLossViewModelFactory
    {
        ISymbolStopLossViewModel Create( ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, IStopLossContext stopLossContext);
    }
}
