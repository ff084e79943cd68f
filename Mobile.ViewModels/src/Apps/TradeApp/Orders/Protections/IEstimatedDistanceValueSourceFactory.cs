/*
 * Creates an estimated distance source from the symbol and side contexts, a nullable protection
 * price source and the selected trigger method provider.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public interface IEstimatedDistanceValueSourceFactory
    {
        IEstimatedDistanceValueSource Create(IContext<ISymbol> symbolContext, IContext<TradeSide> tradeSideContext, IValueSource<decimal?> protectionPriceValueSource, ISelectedTriggerMethodProvider selectedTriggerMethodProvider);
    }
}
