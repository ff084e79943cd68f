/*
 * Exported as a single shared instance; it returns a constant 5000 milliseconds as the delay
 * between trading connection attempts.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Connection
{
    [Export(InstanceKind.SingleInstance, typeof(ITradingConnectionDelayProvider))]
    public class TradingConnectionDelayProvider : ITradingConnectionDelayProvider
    {
        private const int DelayBetweenAttemptsMilliseconds = 5000;

        public int GetDelayBetweenAttempts()
        {
            return DelayBetweenAttemptsMilliseconds;
        }
    }
}
