/*
 * Returns a trend bar with optional bid and ask prices applied.
 */
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface ITimeBarMutator
    {
        TrendBar ApplyQuotes(TrendBar trendBar, decimal? bid, decimal? ask);
    }
}
