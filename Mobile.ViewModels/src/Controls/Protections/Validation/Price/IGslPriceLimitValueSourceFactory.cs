/*
 * Creates a guaranteed stop-loss price limit for a market order from symbol and trade side
 * contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    public interface IGslPriceLimitValueSourceFactory
    {
        IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext);
    }
}
