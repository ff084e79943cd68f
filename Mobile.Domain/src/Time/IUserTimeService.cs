/*
 * Converts between UTC and the user's own time, which is shifted by a settable UserTimeOffset, and
 * has an event for changes to that offset. The server and user current times are nullable, and
 * readiness is reported through IReadyStatusProvider.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.User;
using System;

namespace Mobile.Domain.Time
{
    public interface IUserTimeService : IReadyStatusProvider
    {
        event Action TimeOffsetChanged;
        DateTimeWithTimeZone? GetServerNowInTimeZone(TimeZoneInfo timeZoneInfo);
        DateTime UserTimeToUtc(DateTime userTime);
        DateTime UtcToUserTime(DateTime utcTime);
        DateTime ConvertToUserTime(DateTimeWithTimeZone dateTimeWithTimeZone);
        DateTime? ServerUtcNow { get; }
        TimeSpan UserTimeOffset { get; set; }
        DateTime? UserNow { get; }
    }
}
