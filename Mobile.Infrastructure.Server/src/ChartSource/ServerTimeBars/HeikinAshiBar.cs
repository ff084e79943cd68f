/*
 * Holds one live Heikin-Ashi bar as an immutable value and converts it into a plain TrendBar for
 * display.
 */
using System;
using Common.Domain.Basic;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.ServerTimeBars
{
    /// <summary>
    /// A live Heikin-Ashi bar: the HA prices shown on the chart plus the real prices they are
    /// computed from.
    /// </summary>
    public sealed class HeikinAshiBar
    {
        /// <summary>
        /// Every value is set once here and the properties are get-only, so changing a bar means
        /// building a new one.
        /// </summary>
        public HeikinAshiBar(DateTimeKey openDateTime, DateTime? utcLastUpdate,
                             double haOpen, double haHigh, double haLow, double haClose,
                             double realOpen, double realHigh, double realLow, double realClose, long tickVolume)
        {
            OpenDateTime = openDateTime;
            UtcLastUpdate = utcLastUpdate;
            HaOpen = haOpen;
            HaHigh = haHigh;
            HaLow = haLow;
            HaClose = haClose;
            RealOpen = realOpen;
            RealHigh = realHigh;
            RealLow = realLow;
            RealClose = realClose;
            TickVolume = tickVolume;
        }

        public DateTimeKey OpenDateTime { get; }
        public DateTime? UtcLastUpdate { get; }
        public double HaOpen { get; }
        public double HaHigh { get; }
        public double HaLow { get; }
        public double HaClose { get; }
        public double RealOpen { get; }
        public double RealHigh { get; }
        public double RealLow { get; }
        public double RealClose { get; }
        public long TickVolume { get; }

        /// <summary>
        /// Only the HA prices, open time and tick volume carry over; the real prices and the last
        /// update time are dropped.
        /// </summary>
        public TrendBar ToTrendBar()
        {
            return new TrendBar(OpenDateTime, HaOpen, HaHigh, HaLow, HaClose, TickVolume);
        }
    }
}
