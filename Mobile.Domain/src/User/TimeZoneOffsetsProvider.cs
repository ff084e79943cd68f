using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.User
{
    /// <summary>
    /// The distinct standard UTC offsets of the time zones known to the system, ascending.
    /// </summary>
    public class TimeZoneOffsetsProvider : ITimeZoneOffsetsProvider
    {
        public IReadOnlyCollection<TimeSpan> GetOffsets()
        {
            return TimeZoneInfo.GetSystemTimeZones().Select(zone => zone.BaseUtcOffset).Append(TimeSpan.Zero).Distinct().OrderBy(offset => offset).ToArray();
        }
    }
}
