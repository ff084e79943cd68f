/*
 * Holds a settable chart frame period and signals its updates separately on the main and UI
 * threads.
 */
using Mobile.Domain.ChartFrames;
using System;

namespace Mobile.AlgoModel.Chart
{
    public interface IChartFramePeriodContext : IDisposable
    {
        event Action UpdatedInMainThread;
        event Action UpdatedInUIThread;
        ChartFramePeriod ChartFramePeriod { get; set; }
    }
}
