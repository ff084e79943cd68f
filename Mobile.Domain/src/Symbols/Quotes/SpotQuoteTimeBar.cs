/*
 * Immutable holder for one time bar of spot quotes: bar start and last-update times in UTC,
 * volume, open, high and low prices, and the bar's time frame. All values are set once in the
 * constructor.
 */
using System;
using Mobile.Domain.TrendBars;

namespace Mobile.Domain.Symbols.Quotes
{
	public class SpotQuoteTimeBar : ISpotQuoteTimeBar
	{
		public SpotQuoteTimeBar(DateTime utcTimestamp,
								DateTime utcLastUpdate,
                               long volume,
                               double open,
                               double high,
                               double low,
                               TimeFrame period)
		{
			UtcTimestamp = utcTimestamp;
			Volume = volume;
			Open = open;
			High = high;
			Low = low;
			Period = period;
			UtcLastUpdate = utcLastUpdate;
		}

		public DateTime UtcTimestamp { get; }
		public DateTime UtcLastUpdate { get; }
		public long Volume { get; }
		public double Low { get; }
		public double Open { get; }
		public double High { get; }
		public TimeFrame Period { get; }
	}
}
