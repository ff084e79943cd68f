/*
 * Declares logging one named event with string-to-string data.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public interface IFirebaseAnalyticsService
    {
        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
