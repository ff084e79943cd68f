using System;
using System.Collections.Generic;

namespace Mobile.Domain.Services
{
    public interface IAmplitudeAnalyticsService
    {
        void LogEvent(string eventName, IDictionary<string, object> eventProperties = null);
    }
}
