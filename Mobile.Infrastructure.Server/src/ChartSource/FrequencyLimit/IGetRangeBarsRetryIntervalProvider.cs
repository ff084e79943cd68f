/*
 * Supplies retry delays: an initial interval, then each next interval computed from the current
 * delay.
 */
using System;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    public interface IGetRangeBarsRetryIntervalProvider
    {
        TimeSpan GetInitialInterval();
        TimeSpan GetNextInterval(TimeSpan currentDelay);
    }
}
