/*
 * Platform key-value settings store with a getter and a setter for each type; the value-type
 * getters return nullable types, and only the DateTime and TimeSpan setters accept null.
 */
using System;

namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    public interface IPlatformSpecificSettingsStorage
    {
        string GetString(string key);
        void SetString(string key, string value);

        bool? GetBoolean(string key);
        void SetBoolean(string key, bool value);

        long? GetLong(string key);
        void SetLong(string key, long value);

        DateTime? GetDateTime(string key);
        void SetDateTime(string key, DateTime? value);

        TimeSpan? GetTimeSpan(string key);
        void SetTimeSpan(string key, TimeSpan? value);
    }
}
