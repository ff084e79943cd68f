/*
 * Provides a MarketSeries through the read-only BaseSeries property.
 */
using Mobile.Indicators.Internals;

namespace Mobile.Indicators.Interfaces
{
    public interface IMarketDataProvider
    {
        MarketSeries BaseSeries { get; }
    }
}
