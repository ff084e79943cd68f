/*
 * Folds a new quote into a trend bar and returns a new bar, keeping the open price and open time.
 * A missing bid only adds one to the tick volume. A bid becomes the close and widens the high or
 * low, and the volume grows by two when an ask is also present.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.TickCharts;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource
{
    [Export(InstanceKind.SingleInstance, typeof(ITimeBarMutator))]
    public sealed class TimeBarMutator : ITimeBarMutator
    {
        #region Implementation of ITimeBarMutator

        public TrendBar ApplyQuotes(TrendBar trendBar, decimal? bid, decimal? ask)
        {
            if (bid == null)
                return new TrendBar(trendBar.OpenDateTime, trendBar.Open, trendBar.High, trendBar.Low, trendBar.Close,
                    trendBar.TickVolume + 1);

            // For example, high 1.2, low 1.1 and bid 1.25 with an ask give close and high 1.25,
            // low 1.1, and volume plus two.
            var bidDouble = (double) bid.Value;

            var closeArg = bidDouble;
            var highArg = trendBar.High > bidDouble ? trendBar.High : bidDouble;
            var lowArg = trendBar.Low < bidDouble ? trendBar.Low : bidDouble;
            var tickVolumeArg = trendBar.TickVolume + (ask == null ? 1 : 2);

            return new TrendBar(trendBar.OpenDateTime, trendBar.Open, highArg, lowArg, closeArg, tickVolumeArg);
        }

        #endregion
    }
}
