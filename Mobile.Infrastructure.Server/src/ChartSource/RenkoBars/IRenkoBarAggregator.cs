/*
 * Aggregates applied chart quotes; Flush takes a withLive flag, and GetLiveQuote returns the live
 * quote.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public interface IRenkoBarAggregator
    {
        void Apply(ChartQuote chartQuote);
        IAggregateResult Flush(bool withLive);
        ChartQuote GetLiveQuote();
    }
}
