using System;

namespace Mobile.Domain.ChartSource
{
    /// <summary>
    /// One live quote for a chart: its time, the sides that changed (null when unchanged) and
    /// whether the time comes from the server clock.
    /// </summary>
    public readonly struct ChartQuote
    {
        public ChartQuote(DateTime time, double? bid, double? ask, bool isTrustedServerTime)
        {
            Time = time;
            Bid = bid;
            Ask = ask;
            IsTrustedServerTime = isTrustedServerTime;
        }

        public DateTime Time { get; }

        public double? Bid { get; }

        public double? Ask { get; }

        public bool IsTrustedServerTime { get; }

        /// <summary>Each side that the quote carries counts as one tick.</summary>
        public int GetTickVolume()
        {
            return (Bid.HasValue ? 1 : 0) + (Ask.HasValue ? 1 : 0);
        }
    }
}
