/*
 * Holds the UI-thread series with no lists behind them. The synchronization container resets each
 * series from a snapshot and then calls the matching Raise method, so events always follow the
 * data. Only the load state is changed by this class, and only through UpdateIsHistoryLoaded.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The UI thread's copy of a chart's bars; whoever copies the data in raises the events.
    /// </summary>
    public class UIThreadDataManager : IUIThreadDataManager
    {
        public ChartFramePeriod ChartFramePeriod { get; set; }

        /// <summary>
        /// Counts OpenTime, so RecordCount changes only when that series is reset.
        /// </summary>
        public int RecordCount => OpenTime.Count;

        public bool IsHistoryLoaded { get; private set; }

        public WritableDataSeries<DateTime> OpenTime { get; } = new WritableDataSeries<DateTime>();

        /// <summary>
        /// No Identity is set here, unlike the main-thread series.
        /// </summary>
        public NumericDataSeries Open { get; } = new NumericDataSeries();

        public NumericDataSeries High { get; } = new NumericDataSeries();

        public NumericDataSeries Low { get; } = new NumericDataSeries();

        public NumericDataSeries Close { get; } = new NumericDataSeries();

        public NumericDataSeries TickVolume { get; } = new NumericDataSeries();

        public NumericDataSeries Ask { get; } = new NumericDataSeries();

        public WritableDataSeries<bool> IsRealBid { get; } = new WritableDataSeries<bool>();

        public WritableDataSeries<bool> IsRealAsk { get; } = new WritableDataSeries<bool>();

        public event Action IsHistoryLoadedChanged;

        public event Action AllDataSeriesChanged;

        public event Action BeforeHistoricalDataChanged;

        public event Action<SingleItemChangedEventArgs> SingleItemChanged;

        /// <summary>
        /// Only raises the event; the caller must have written the series first.
        /// </summary>
        public void RaiseAllDataSeriesChanged()
        {
            AllDataSeriesChanged.Raise();
        }

        public void RaiseBeforeHistoricalDataChanged()
        {
            BeforeHistoricalDataChanged.Raise();
        }

        public void RaiseSingleItemChanged(SingleItemChangedEventArgs args)
        {
            SingleItemChanged.Raise(args);
        }

        /// <summary>
        /// Repeats are filtered: if the main thread reports loaded twice, the second report raises
        /// nothing here.
        /// </summary>
        public void UpdateIsHistoryLoaded(bool isHistoryLoaded)
        {
            if (IsHistoryLoaded == isHistoryLoaded)
            {
                return;
            }
            IsHistoryLoaded = isHistoryLoaded;
            IsHistoryLoadedChanged.Raise();
        }
    }
}
