/*
 * Declares what chart view models read on the UI thread. The synchronization container fills the
 * series with copies of the main-thread columns and then raises the matching event. The columns
 * are parallel, and RecordCount gives their shared length.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// The UI thread's copy of a chart's bars, as the chart view models read it.
    /// </summary>
    public interface IUIThreadReadOnlyDataManager
    {
        ChartFramePeriod ChartFramePeriod { get; }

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
        /// Index is the bar that was appended or updated. In the shown container the columns
        /// already hold the new values when this is raised.
        /// </summary>
        event Action<SingleItemChangedEventArgs> SingleItemChanged;
    }
}
