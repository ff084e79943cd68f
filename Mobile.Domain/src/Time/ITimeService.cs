/*
 * Gives server time values, which are nullable, and the server's current moment in a chosen time
 * zone; it also reports readiness.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Time
{
    public interface ITimeService : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo targetTimeZone);
        DateTime? Future { get; }
        DateTime? ServerUtcNow { get; }
    }
}
