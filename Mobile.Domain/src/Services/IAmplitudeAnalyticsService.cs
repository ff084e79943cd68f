/*
 * Logs named analytics events with optional string properties, ties later events to a user id
 * through Identify, and clears that identity through Reset.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Services
{
    public interface IAmplitudeAnalyticsService
    {
        void LogEvent(string eventName, Dictionary<string, string> eventProperties = null);

        void Identify(string userId);

        void Reset();
    }
}
