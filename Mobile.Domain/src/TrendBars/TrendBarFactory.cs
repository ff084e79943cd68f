using System;

namespace Mobile.Domain.TrendBars
{
    public static class TrendBarFactory
    {
        public static TrendBar Create(DateTime openTime, double open, double high, double low, double close, long volume)
        {
            return new TrendBar(openTime, open, high, low, close, volume);
        }

        /// <summary>A flat bar: open, high, low and close all equal the one price.</summary>
        public static TrendBar Create(DateTime openTime, double price, long volume)
        {
            return new TrendBar(openTime, price, price, price, price, volume);
        }
    }
}
