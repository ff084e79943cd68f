/*
 * Takes chart quotes one at a time through Apply, and Flush returns the aggregated result.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
    public interface IRangeBarAggregator
    {
        void Apply(ChartQuote chartQuote);
        IAggregateResult Flush();
    }
}
