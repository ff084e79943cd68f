using System;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    public interface IVwapWithSpotQuoteFallbackValueSourceFactory
    {
    }
}
