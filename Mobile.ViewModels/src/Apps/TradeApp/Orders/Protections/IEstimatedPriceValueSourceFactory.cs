/*
 * Creates an estimated price source from the symbol and side contexts, a pip value provider and an
 * entry price source.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public interface IEstimatedPriceValueSourceFactory
    {
        IEstimatedPriceValueSource Create(IContext<ISymbol> symbolContext, IContext<TradeSide> tradeSideContext, IPipsValueProvider pipsValueProvider, IEntryPriceValueSource entryPriceValueSource);
    }
}
