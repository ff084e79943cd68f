/*
 * Declares event logging with the same signature as IFirebaseAnalyticsService.LogEvent.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public interface ILogEventService
    {
        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
