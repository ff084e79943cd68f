/*
 * Creates a context-aware quote wrapper from a symbol context, a size context and a market depth
 * quote type.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public interface IVwapQuoteValueSourceContextAwareWrapperFactory
    {
        IVwapQuoteValueSourceContextAwareWrapper Create(ISymbolContext symbolContext, ISizeContext sizeContext, MarketDepthQuoteType marketDepthQuoteType);
    }
}
