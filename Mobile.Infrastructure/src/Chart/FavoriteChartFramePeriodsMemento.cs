/*
 * Stored state for the favorite chart frame periods. A new instance starts with eleven defaults:
 * four Tick, two Volume, two Range, two Renko and one HeikinAshi. Each entry pairs a period type
 * with a value. A value assigned through FavoritePeriods, by the mapper or by the persistence
 * service, replaces this default array as a whole.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TickCharts;

namespace Mobile.Infrastructure.Chart
{
    public class FavoriteChartFramePeriodsMemento
    {
        public FavoriteChartFramePeriodsMemento()
        {
            FavoritePeriods = new[]
            {
                new ChartFramePeriodMemento
                {
                    // The order of these entries is the order the favorites list starts with,
                    // since the service converts them one by one.
                    ChartFramePeriodType = ChartFramePeriodType.Tick,
                    ChartFramePeriodValue = 0
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Tick,
                    ChartFramePeriodValue = 6
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Tick,
                    ChartFramePeriodValue = 8
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Tick,
                    ChartFramePeriodValue = 11
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Volume,
                    ChartFramePeriodValue = 1
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Volume,
                    ChartFramePeriodValue = 1000
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Range,
                    ChartFramePeriodValue = 50
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Range,
                    ChartFramePeriodValue = 100
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Renko,
                    ChartFramePeriodValue = 1
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.Renko,
                    ChartFramePeriodValue = 10
                },
                new ChartFramePeriodMemento
                {
                    ChartFramePeriodType = ChartFramePeriodType.HeikinAshi,
                    ChartFramePeriodValue = 0
                }
            };
        }

        /// <summary>
        /// Settable so that the whole array can be swapped; the persistence service assigns a fresh
        /// array on every add or remove.
        /// </summary>
        public ChartFramePeriodMemento[] FavoritePeriods { get; set; }
    }
}
