/*
 * Creates a take-profit price limit source for a market order, given symbol and trade side
 * contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    public interface ITakeProfitPriceLimitValueSourceFactory
    {
        IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext);
    }
}
