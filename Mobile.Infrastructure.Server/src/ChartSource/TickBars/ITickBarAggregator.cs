/*
 * Applies chart quotes, each Apply returning a bool, and Flush returns the aggregated result.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public interface ITickBarAggregator
    {
        bool Apply(ChartQuote chartQuote);
        IAggregateResult Flush();
    }
}
