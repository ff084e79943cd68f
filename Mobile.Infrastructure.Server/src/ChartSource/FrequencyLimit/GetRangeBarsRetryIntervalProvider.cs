/*
 * Supplies the retry delays for refused history requests: a fixed first delay and, after that,
 * twice the previous one, never above the maximum.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    /// <summary>
    /// Starts at one second and doubles on each retry, up to one minute.
    /// </summary>
    [Export(typeof(IGetRangeBarsRetryIntervalProvider))]
    public sealed class GetRangeBarsRetryIntervalProvider : IGetRangeBarsRetryIntervalProvider
    {
        private static readonly TimeSpan InitialInterval = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan MaxInterval = TimeSpan.FromMinutes(1);

        public TimeSpan GetInitialInterval()
        {
            return InitialInterval;
        }

        public TimeSpan GetNextInterval(TimeSpan currentDelay)
        {
            // Example: 32 s doubles to 64 s and is cut to 60 s; 60 s stays 60 s from then on.
            var next = TimeSpan.FromTicks(currentDelay.Ticks * 2);
            return next > MaxInterval ? MaxInterval : next;
        }
    }
}
