/*
 * Keeps nine parallel lists as the only place bars are changed and copies them into the public
 * series with Refresh after every change. History calls raise BeforeHistoricalDataChanged, insert
 * at index 0, refresh, then raise AllDataSeriesChanged. Live calls go through SetLive and raise
 * SingleItemChanged with the bar's index. OHLC bars copy close into ask and mark both sides real.
 * Bid/ask ticks put the bid into all four prices and count a volume of 1. Only Open, High, Low and
 * Close get an Identity, so only they can be found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The bars of one chart: history is inserted in front of what is there, a live bar with the open
    /// time of the last bar replaces it, a later one is appended. The series are refreshed from the
    /// columns after every change.
    /// </summary>
    public class MainThreadDataManager : IMainThreadDataManager
    {
        /// <summary>
        /// Index i of every list is the same bar, so all nine must always change together and keep
        /// equal lengths; RecordCount reads only this one.
        /// </summary>
        private readonly List<DateTime> _openTime = new List<DateTime>();
        private readonly List<double> _open = new List<double>();
        private readonly List<double> _high = new List<double>();
        private readonly List<double> _low = new List<double>();
        private readonly List<double> _close = new List<double>();
        private readonly List<double> _tickVolume = new List<double>();
        private readonly List<double> _ask = new List<double>();
        private readonly List<bool> _isRealBid = new List<bool>();
        private readonly List<bool> _isRealAsk = new List<bool>();

        public MainThreadDataManager()
        {
            // These identities are the names GetSeriesByFullName matches.
            Open = new NumericDataSeries { Identity = nameof(Open) };
            High = new NumericDataSeries { Identity = nameof(High) };
            Low = new NumericDataSeries { Identity = nameof(Low) };
            Close = new NumericDataSeries { Identity = nameof(Close) };
        }

        public ChartFramePeriod ChartFramePeriod { get; set; }

        public int RecordCount => _openTime.Count;

        public bool IsHistoryLoaded { get; private set; }

        public WritableDataSeries<DateTime> OpenTime { get; } = new WritableDataSeries<DateTime>();

        public NumericDataSeries Open { get; }

        public NumericDataSeries High { get; }

        public NumericDataSeries Low { get; }

        public NumericDataSeries Close { get; }

        public NumericDataSeries TickVolume { get; } = new NumericDataSeries();

        public NumericDataSeries Ask { get; } = new NumericDataSeries();

        public WritableDataSeries<bool> IsRealBid { get; } = new WritableDataSeries<bool>();

        public WritableDataSeries<bool> IsRealAsk { get; } = new WritableDataSeries<bool>();

        public event Action IsHistoryLoadedChanged;

        public event Action AllDataSeriesChanged;

        public event Action BeforeHistoricalDataChanged;

        public event Action<SingleItemChangedEventArgs> SingleItemChanged;

        public NumericDataSeries GetSeriesByFullName(string fullName)
        {
            // Any other name gives null, including TickVolume and Ask, which have no identity set.
            return new[] { Open, High, Low, Close }.FirstOrDefault(series => series.Identity == fullName);
        }

        public void ClearData()
        {
            // Raised before any list changes, so handlers still see the old bars.
            BeforeHistoricalDataChanged.Raise();
            // The non-generic IList lets one loop clear lists of different element types.
            foreach (var column in new System.Collections.IList[] { _openTime, _open, _high, _low, _close, _tickVolume, _ask, _isRealBid, _isRealAsk })
            {
                column.Clear();
            }
            Refresh();
            // IsHistoryLoadedChanged fires only when the flag really changes; AllDataSeriesChanged
            // fires always, even when the store was already empty.
            if (IsHistoryLoaded)
            {
                IsHistoryLoaded = false;
                IsHistoryLoadedChanged.Raise();
            }
            AllDataSeriesChanged.Raise();
        }

        public void RaiseHistoryLoaded()
        {
            // Unlike ClearData, this raises even when the flag was already true;
            // UIThreadDataManager filters out the repeat.
            IsHistoryLoaded = true;
            IsHistoryLoadedChanged.Raise();
        }

        public void RaiseAllDataSeriesChanged()
        {
            AllDataSeriesChanged.Raise();
        }

        public void InsertHistoricalOhlcTrendBars(DateTime[] openTime, double[] open, double[] high, double[] low, double[] close, double[] volume)
        {
            BeforeHistoricalDataChanged.Raise();
            // Example: stored [t10, t11] with inserted [t8, t9] gives [t8, t9, t10, t11]. Neither
            // order nor length is checked.
            _openTime.InsertRange(0, openTime);
            _open.InsertRange(0, open);
            _high.InsertRange(0, high);
            _low.InsertRange(0, low);
            _close.InsertRange(0, close);
            _tickVolume.InsertRange(0, volume);
            // OHLC bars have no separate ask, so ask mirrors close and both sides are marked real.
            _ask.InsertRange(0, close);
            // Select yields one true per bar, keeping the flag lists the same length as the
            // others.
            _isRealBid.InsertRange(0, close.Select(_ => true));
            _isRealAsk.InsertRange(0, close.Select(_ => true));
            Refresh();
            AllDataSeriesChanged.Raise();
        }

        public void InsertHistoricalBidAskTrendBars(DateTime[] openTime, double[] bid, bool[] isRealBid, double[] ask, bool[] isRealAsk)
        {
            BeforeHistoricalDataChanged.Raise();
            _openTime.InsertRange(0, openTime);
            // The bid fills all four prices, so every tick bar is flat.
            _open.InsertRange(0, bid);
            _high.InsertRange(0, bid);
            _low.InsertRange(0, bid);
            _close.InsertRange(0, bid);
            // Each tick counts as a volume of 1.
            _tickVolume.InsertRange(0, bid.Select(_ => 1.0));
            _ask.InsertRange(0, ask);
            _isRealBid.InsertRange(0, isRealBid);
            _isRealAsk.InsertRange(0, isRealAsk);
            Refresh();
            AllDataSeriesChanged.Raise();
        }

        public void AddLiveTrendBarOhlc(in DateTime openTime, double open, double high, double low, double close, long volume)
        {
            // The long volume becomes a double through SetLive's parameter.
            SetLive(openTime, open, high, low, close, volume, close, true, true);
        }

        public void AddLiveTrendBarBidAsk(in DateTime openTime, double bid, bool isRealBid, double ask, bool isRealAsk)
        {
            SetLive(openTime, bid, bid, bid, bid, 1, ask, isRealBid, isRealAsk);
        }

        private void SetLive(DateTime openTime, double open, double high, double low, double close, double volume, double ask, bool isRealBid, bool isRealAsk)
        {
            // last is -1 when the store is empty, and then the bar is always appended.
            var last = _openTime.Count - 1;
            if (last >= 0 && openTime < _openTime[last])
            {
                // A bar older than the last one is dropped with no refresh and no event.
                return;
            }
            SingleItemChangedEventArgsAction action;
            // Example: if the last bar opened at 10:00, a live bar at 10:00 updates index last,
            // and one at 10:01 is appended at last + 1.
            if (last >= 0 && openTime == _openTime[last])
            {
                action = SingleItemChangedEventArgsAction.Update;
                _open[last] = open;
                _high[last] = high;
                _low[last] = low;
                _close[last] = close;
                _tickVolume[last] = volume;
                _ask[last] = ask;
                _isRealBid[last] = isRealBid;
                _isRealAsk[last] = isRealAsk;
            }
            else
            {
                action = SingleItemChangedEventArgsAction.Append;
                _openTime.Add(openTime);
                _open.Add(open);
                _high.Add(high);
                _low.Add(low);
                _close.Add(close);
                _tickVolume.Add(volume);
                _ask.Add(ask);
                _isRealBid.Add(isRealBid);
                _isRealAsk.Add(isRealAsk);
                // last now points at the new bar, which is the index reported.
                last++;
            }
            // Refreshing before the event lets handlers read the new values from the series.
            Refresh();
            SingleItemChanged.Raise(new SingleItemChangedEventArgs(action, last));
        }

        private void Refresh()
        {
            // Every series is rebuilt in full from its list on each change, for history and live
            // alike.
            OpenTime.ResetTo(_openTime);
            Open.ResetTo(_open);
            High.ResetTo(_high);
            Low.ResetTo(_low);
            Close.ResetTo(_close);
            TickVolume.ResetTo(_tickVolume);
            Ask.ResetTo(_ask);
            IsRealBid.ResetTo(_isRealBid);
            IsRealAsk.ResetTo(_isRealAsk);
        }
    }
}
