using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IVwapWithSpotQuoteFallbackValueSourceFactory
    {
        /// <summary>
        /// The VWAP quote of the given side for the size, subscribed to live depth updates; the spot
        /// quote while no VWAP is known.
        /// </summary>
        IValueSourcePerDependency<Quote?> CreateWithLiveSubscription(ISymbol symbol, Size size, MarketDepthQuoteType marketDepthQuoteType);
    }
}
