/*
 * Keeps open times and closes for a small chart in two parallel lists and exposes them read-only.
 * It raises no events and never refreshes any series, so readers see changes as soon as they
 * happen.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Open times and closes of a small chart: history goes in front, a live bar with the last open time
    /// replaces the last close, a later one is appended.
    /// </summary>
    public class MainThreadDataManagerForSparkChart : IMainThreadDataManagerForSparkChart
    {
        private readonly List<DateTime> _openTime = new List<DateTime>();
        private readonly List<double> _close = new List<double>();

        public ChartFramePeriod ChartFramePeriod { get; set; }

        public int RecordCount => _openTime.Count;

        public bool IsHistoryLoaded { get; private set; }

        public IReadOnlyList<DateTime> OpenTime => _openTime;

        public IReadOnlyList<double> Close => _close;

        /// <summary>
        /// Clears the lists and flag without raising anything.
        /// </summary>
        public void ClearData()
        {
            _openTime.Clear();
            _close.Clear();
            IsHistoryLoaded = false;
        }

        public void RaiseHistoryLoaded()
        {
            // Only sets the flag; nothing is notified.
            IsHistoryLoaded = true;
        }

        public void InsertHistoricalOhlcTrendBars(DateTime[] openTime, double[] close)
        {
            // Prepends with no length or order check; openTime and close must match in length to
            // stay aligned.
            _openTime.InsertRange(0, openTime);
            _close.InsertRange(0, close);
        }

        public void AddLiveTrendBarOhlc(in DateTime openTime, double open, double high, double low, double close, long volume)
        {
            var last = _openTime.Count - 1;
            // Example: with the last bar at 10:00, a close at 10:00 replaces it, one at 10:01 is
            // appended, and one at 09:59 is ignored.
            if (last >= 0 && openTime == _openTime[last])
            {
                _close[last] = close;
            }
            else if (last < 0 || openTime > _openTime[last])
            {
                _openTime.Add(openTime);
                _close.Add(close);
            }
        }
    }
}
