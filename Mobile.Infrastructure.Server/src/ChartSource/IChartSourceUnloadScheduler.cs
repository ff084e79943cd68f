/*
 * Schedules chart sources for unloading, raises UnloadAttempt with the source, and is disposable.
 */
using System;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IChartSourceUnloadScheduler : IDisposable
    {
        void ScheduleUnload(IChartSource chartSource);
        event Action<IChartSource> UnloadAttempt;
    }
}
