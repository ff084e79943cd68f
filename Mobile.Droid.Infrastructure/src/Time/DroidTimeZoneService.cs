using System;
using System.Collections.Generic;
using Core.Tools.Time;

namespace Mobile.Droid.Infrastructure.Time
{
  /// <summary>The time zones of the device's own database (IANA ids on Android).</summary>
  public class DroidTimeZoneService : ITimeZoneService
  {
    public TimeZoneInfo GetTimeZoneInfoById(string timeZoneId)
    {
      return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
    }

    public IEnumerable<TimeZoneInfo> GetSystemTimeZones()
    {
      return TimeZoneInfo.GetSystemTimeZones();
    }
  }
}
