/*
 * Converts times between UTC and the user's chosen offset, also exposing the local machine offset
 * and converting zoned date-times to user time. Offset changes are announced both as a plain event
 * and through an IEvent of listeners. A separate provider lists the available offsets as a
 * read-only collection.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Time;

namespace Mobile.Domain.User
{
    public interface ITimeZoneOffsetsProvider
    {
        IReadOnlyCollection<TimeSpan> GetOffsets();
    }

    public interface IUserTimeOffsetChangedEventListener
    {
        void OnUserTimeOffsetChanged();
    }

    public interface IUserTimeOffsetService
    {
        TimeSpan UserTimeOffset { get; set; }
        TimeSpan LocalMachineTimeOffset { get; }
        DateTime UserTimeToUtc(DateTime userTime);
        DateTime UtcToUserTime(DateTime utcTime);
        DateTime ConvertToUserTime(DateTimeWithTimeZone dateTimeWithTimeZone);
        event Action TimeOffsetChanged;
        IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent { get; }
    }
}
