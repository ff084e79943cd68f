/*
 * Always returns the same five-second delay, whatever the attempt count.
 */
using System;

namespace Mobile.Domain.Connection
{
    public class ReconnectionDelayProvider : IReconnectionDelayProvider
    {
        private static readonly TimeSpan DelayBetweenAttempts = TimeSpan.FromSeconds(5);

        public TimeSpan GetDelayBetweenAttempts()
        {
            return DelayBetweenAttempts;
        }
    }
}
