/*
 * Builds the trade-side-aware margin description source from the same four contexts that the size
 * and margin factory takes.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface ITradeSideAwareExpectedMarginDescriptionValueSourceFactory
    {
        ITradeSideAwareExpectedMarginDescriptionValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, IStopLossContext stopLossContext);
    }
}
