/*
 * Creates a per-dependency nullable decimal value source from symbol and size contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    public interface ISpreadFromVwapQuoteValueSourceFactory
    {
        IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext, ISizeContext sizeContext);
    }
}
