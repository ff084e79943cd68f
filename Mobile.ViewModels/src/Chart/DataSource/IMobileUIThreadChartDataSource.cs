/*
 * Extends the UI-thread chart data source with readiness, an optional error and a history-loaded
 * flag, each paired with a change event.
 */
using System;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.ChartSource;
using Mobile.ViewModels.Chart.LazyLoading;

namespace Mobile.ViewModels.Chart.DataSource
{
    public interface IMobileUIThreadChartDataSource : IUIThreadChartDataSource, IReadyStatusProvider
    {
        /// <summary>
        /// The new keyword hides an inherited member of the same name and types it as
        /// IMainThreadChartDataSource.
        /// </summary>
        new IMainThreadChartDataSource MainThreadChartDataSource { get; }

        ChartSourceErrorType? Error { get; }

        bool IsHistoryLoaded { get; }

        event Action? ErrorUpdated;

        event Action IsHistoryLoadedChanged;
    }
}
