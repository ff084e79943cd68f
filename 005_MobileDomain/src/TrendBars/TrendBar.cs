using System;

namespace Mobile.Domain.TrendBars
{
    public class TrendBar
    {
        public TrendBar(DateTime openTime, double open, double high, double low, double close, long volume)
        {
            OpenDateTime = openTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        public DateTime OpenDateTime { get; }

        public double Open { get; }

        public double High { get; }

        public double Low { get; }

        public double Close { get; }

        public long Volume { get; }
    }
}
