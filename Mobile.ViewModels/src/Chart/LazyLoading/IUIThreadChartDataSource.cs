/*
 * Declares a UI-thread chart data source that loads by symbol code and frame period, reports
 * whether more history exists, and loads history.
 */
using System;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    public interface IUIThreadChartDataSource : IDisposable
    {
        bool HasMoreHistory { get; }

        void Load(string symbolCode, ChartFramePeriod chartFramePeriod);

        void LoadHistoryAsync();
    }
}
