/*
 * Reads the device clock: local now, UTC now, and the local zone's UTC offset at this moment.
 */
using System;

namespace Mobile.Domain.Time
{
    public class LocalTimeService : ILocalTimeService
    {
        public DateTime LocalNow => DateTime.Now;

        public DateTime LocalUtcNow => DateTime.UtcNow;

        public TimeSpan TimeOffset => TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
    }
}
