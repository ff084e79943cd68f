/*
 * A disposable view model that exposes a chart frame period.
 */
using System;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IChartFramePeriodViewModel : IDisposable
    {
        ChartFramePeriod ChartFramePeriod { get; }
    }
}
