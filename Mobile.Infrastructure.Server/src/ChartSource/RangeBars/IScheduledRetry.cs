/*
 * Retry handle that accepts success or error-type signals, can be cancelled, and raises the Retry
 * event.
 */
using System;
using Mobile.Domain.Chart.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
    public interface IScheduledRetry
    {
        void Cancel();
        void SignalSucceeded();
        void SignalFailed(ChartSourceErrorType error);
        event Action Retry;
    }
}
