/*
 * Creates a tick bar aggregator for a tick period; the initial live tick bar is annotated as
 * possibly null.
 */
using JetBrains.Annotations;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public interface ITickBarAggregatorFactory
    {
        ITickBarAggregator Create(TickFramePeriod tickFramePeriod, [CanBeNull] TrendBar initialLiveTickBar);
    }
}
