/*
 * Schedules a retry of a bar history request, returning it as an IScheduledRetry, and exposes an
 * IsStarted flag.
 */
using Mobile.Infrastructure.Server.ChartSource;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;
using Mobile.Infrastructure.Server.Repositories.TrendBars;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    public interface IGetBarsHistoryPromiseRetryScheduler
    {
        bool IsStarted { get; }
        IScheduledRetry ScheduleRetry();
    }
}
