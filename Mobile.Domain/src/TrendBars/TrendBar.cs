/*
 * Immutable price bar holding its open time, open, high, low and close prices and volume; only the
 * server update time can be set after construction.
 */
using System;
using Common.Domain.Basic;

namespace Mobile.Domain.TrendBars
{
    public class TrendBar
    {
        /// <summary>
        /// Wraps the plain DateTime in a DateTimeKey with 0 as its second argument, then hands
        /// everything to the main constructor.
        /// </summary>
        public TrendBar(DateTime openTime, double open, double high, double low, double close, long volume)
            : this(new DateTimeKey(openTime, 0), open, high, low, close, volume)
        {
        }

        public TrendBar(DateTimeKey openTime, double open, double high, double low, double close, long volume)
        {
            OpenDateTime = openTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        public DateTimeKey OpenDateTime { get; }
        public double Open { get; }
        public double High { get; }
        public double Low { get; }
        public double Close { get; }
        public long Volume { get; }

        /// <summary>The number of quotes the bar was made from (its volume).</summary>
        public long TickVolume => Volume;

        /// <summary>When the server last changed the bar; null when not known.</summary>
        public DateTime? UtcLastUpdate { get; set; }

        public string FormatForDebug()
        {
            // UtcLastUpdate is written in the round-trip O format; when it is null the
            // interpolation leaves nothing after U:.
            return $"{OpenDateTime} O:{Open} H:{High} L:{Low} C:{Close} V:{Volume} U:{UtcLastUpdate:O}";
        }
    }
}
