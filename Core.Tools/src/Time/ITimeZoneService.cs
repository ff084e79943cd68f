/*
 * Declares looking up a TimeZoneInfo by id and listing the system's time zones.
 */
using System.Collections.Generic;
using System;

namespace Core.Tools.Time
{
    public interface ITimeZoneService
    {
        TimeZoneInfo GetTimeZoneInfoById(string timeZoneId);
        IEnumerable<TimeZoneInfo> GetSystemTimeZones();
    }
}
