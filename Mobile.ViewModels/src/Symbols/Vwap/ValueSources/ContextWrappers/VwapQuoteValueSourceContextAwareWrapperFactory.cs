/*
 * Creates context-aware VWAP quote wrappers by forwarding to the injected VWAP quote value source
 * factory, which takes the same three inputs with the quote type first.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    [Export(typeof(IVwapQuoteValueSourceContextAwareWrapperFactory))]
    public class VwapQuoteValueSourceContextAwareWrapperFactory : IVwapQuoteValueSourceContextAwareWrapperFactory
    {
        #region IVwapQuoteValueSourceContextAwareWrapperFactory Members
        public IVwapQuoteValueSourceContextAwareWrapper Create(ISymbolContext symbolContext, ISizeContext sizeContext, MarketDepthQuoteType marketDepthQuoteType)
        {
            // Only the argument order differs from the factory it delegates to. This factory adds
            // no state or behaviour of its own, and each call returns whatever the inner factory
            // creates.
            return _vwapQuoteValueSourceFactory.Create(marketDepthQuoteType, symbolContext, sizeContext);
        }
        #endregion

        #region constructors

        public VwapQuoteValueSourceContextAwareWrapperFactory(IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory)
        {
            _vwapQuoteValueSourceFactory = vwapQuoteValueSourceFactory;
        }
        #endregion

        private readonly IVwapQuoteValueSourceFactory _vwapQuoteValueSourceFactory;
    }
}
