/*
 * Declares a close-only store for small charts. Unlike IMainThreadDataManager it has no events, so
 * readers poll RecordCount, OpenTime and Close.
 */
using System.Collections.Generic;
using System;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Close prices only, for the small charts of symbol lists.
    /// </summary>
    public interface IMainThreadDataManagerForSparkChart
    {
        ChartFramePeriod ChartFramePeriod { get; set; }

        int RecordCount { get; }

        IReadOnlyList<DateTime> OpenTime { get; }

        IReadOnlyList<double> Close { get; }

        bool IsHistoryLoaded { get; }

        void ClearData();

        void RaiseHistoryLoaded();

        void InsertHistoricalOhlcTrendBars(DateTime[] openTime, double[] close);

        /// <summary>
        /// MainThreadDataManagerForSparkChart keeps only openTime and close from these arguments.
        /// </summary>
        void AddLiveTrendBarOhlc(in DateTime openTime, double open, double high, double low, double close, long volume);
    }
}
