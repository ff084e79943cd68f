using System;
using Mobile.Domain.Promises;

namespace Mobile.Domain.TrendBars
{
    /// <summary>
    /// Closed history bars, plus the bar still forming (null when the server sent none).
    /// </summary>
    public class HistoricalTrendBarsPromiseResult : PromiseResult
    {
        public new static readonly HistoricalTrendBarsPromiseResult Failure =
            new HistoricalTrendBarsPromiseResult(false, Array.Empty<TrendBar>(), null);

        public HistoricalTrendBarsPromiseResult(bool succeed, TrendBar[] trendBars, TrendBar liveTrendBar) : base(succeed)
        {
            TrendBars = trendBars;
            LiveTrendBar = liveTrendBar;
        }

        public TrendBar[] TrendBars { get; }

        public TrendBar LiveTrendBar { get; }
    }
}
