/*
 * Feeds a main-thread data manager from a chart source for one symbol and frame period at a time,
 * and reports loading state, whether more history exists, the last error and an error-handled
 * event.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Repositories;

namespace Mobile.AlgoModel.Chart
{
    public interface IMainThreadChartDataSource : IDisposable, ILoadingStatusProvider
    {
        IMainThreadDataManager DataManager { get; }

        bool HasMoreHistory { get; }

        ChartSourceErrorType? Error { get; }

        event Action ErrorHandled;

        void Load(string symbolName, ChartFramePeriod chartFramePeriod);

        void LoadHistoryAsync();
    }
}
