/*
 * Produces the same wrapper type as the wrapper factory, but takes the quote type first, then the
 * symbol and size contexts.
 */
namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    using Mobile.Domain.Context;
    using Mobile.Domain.Symbols.MarketDepth;

    public interface IVwapQuoteValueSourceFactory
    {
        IVwapQuoteValueSourceContextAwareWrapper Create(MarketDepthQuoteType marketDepthQuoteType, ISymbolContext symbolContext, ISizeContext sizeContext);
    }
}
