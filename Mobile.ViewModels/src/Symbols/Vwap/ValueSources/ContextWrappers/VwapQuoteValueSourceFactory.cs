/*
 * Creates context-aware VWAP quote wrappers. Each wrapper gets the fallback value source factory,
 * the symbol and size contexts, and the market-depth quote type, and a new wrapper is returned on
 * every call.
 */
namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.Domain.Symbols.MarketDepth;
    using Mobile.Domain.Symbols.Quotes.Vwap;

    [Export(typeof(IVwapQuoteValueSourceFactory))]
    public class VwapQuoteValueSourceFactory : IVwapQuoteValueSourceFactory
    {
        private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;

        public VwapQuoteValueSourceFactory(IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory)
        {
            _vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;
        }

        /// <summary>
        /// The quote type is the first parameter of Create but is passed last to the wrapper's
        /// constructor.
        /// </summary>
        public IVwapQuoteValueSourceContextAwareWrapper Create(MarketDepthQuoteType marketDepthQuoteType, ISymbolContext symbolContext, ISizeContext sizeContext)
        {
            return new VwapQuoteValueSourceContextAwareWrapper(_vwapWithSpotQuoteFallbackValueSourceFactory, symbolContext, sizeContext, marketDepthQuoteType);
        }
    }
}
