/*
 * Declares the main-thread store of one chart's bars: column series, load state, change events,
 * and the calls that fill or clear it. The synchronization container listens to its four events
 * and copies the columns to the UI-thread manager. History calls replace whole ranges and raise
 * AllDataSeriesChanged. Live calls touch one bar and raise SingleItemChanged.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The bars of one chart on the main thread: OHLC and tick volume for trend bars, bid (Close) and
    /// ask for ticks.
    /// </summary>
    public interface IMainThreadDataManager
    {
        ChartFramePeriod ChartFramePeriod { get; set; }

        int RecordCount { get; }

        bool IsHistoryLoaded { get; }

        WritableDataSeries<DateTime> OpenTime { get; }

        NumericDataSeries Open { get; }

        NumericDataSeries High { get; }

        NumericDataSeries Low { get; }

        NumericDataSeries Close { get; }

        NumericDataSeries TickVolume { get; }

        NumericDataSeries Ask { get; }

        WritableDataSeries<bool> IsRealBid { get; }

        WritableDataSeries<bool> IsRealAsk { get; }

        event Action IsHistoryLoadedChanged;

        event Action AllDataSeriesChanged;

        event Action BeforeHistoricalDataChanged;

        /// <summary>
        /// Index is the position of the bar that was appended or updated.
        /// </summary>
        event Action<SingleItemChangedEventArgs> SingleItemChanged;

        /// <summary>
        /// Returns null when no series has that full name.
        /// </summary>
        NumericDataSeries GetSeriesByFullName(string fullName);

        void ClearData();

        void RaiseHistoryLoaded();

        void RaiseAllDataSeriesChanged();

        /// <summary>
        /// All arrays must have the same length and hold bars older than the stored ones, because
        /// MainThreadDataManager inserts each one in front of its column without checks.
        /// </summary>
        void InsertHistoricalOhlcTrendBars(DateTime[] openTime, double[] open, double[] high, double[] low, double[] close, double[] volume);

        void InsertHistoricalBidAskTrendBars(DateTime[] openTime, double[] bid, bool[] isRealBid, double[] ask, bool[] isRealAsk);

        /// <summary>
        /// In MainThreadDataManager, an open time equal to the last bar's replaces that bar, a
        /// later one appends, and an earlier one is dropped.
        /// </summary>
        void AddLiveTrendBarOhlc(in DateTime openTime, double open, double high, double low, double close, long volume);

        void AddLiveTrendBarBidAsk(in DateTime openTime, double bid, bool isRealBid, double ask, bool isRealAsk);
    }
}
