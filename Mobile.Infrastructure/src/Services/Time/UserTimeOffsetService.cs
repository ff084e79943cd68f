/*
 * Converts between UTC and the user's chosen time by adding or subtracting the offset held in
 * IUserTimeOffsetPersistenceService. It announces offset changes both through TimeOffsetChanged
 * and through listeners of UserTimeOffsetChangedEvent.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Time;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Services.Time
{
    [Export(typeof(IUserTimeOffsetService), typeof(IExtendedUserTimeOffsetService))]
    public sealed class UserTimeOffsetService : IExtendedUserTimeOffsetService
    {
        private readonly IUserTimeOffsetPersistenceService _userTimeOffsetPersistenceService;
        private readonly Event<IUserTimeOffsetChangedEventListener> _userTimeOffsetChangedEvent = new();
        
        public UserTimeOffsetService(IUserTimeOffsetPersistenceService userTimeOffsetPersistenceService)
        {
            _userTimeOffsetPersistenceService = userTimeOffsetPersistenceService;
        }

        public event Action TimeOffsetChanged;

        public IEvent<IUserTimeOffsetChangedEventListener> UserTimeOffsetChangedEvent => _userTimeOffsetChangedEvent;

        /// <summary>
        /// Read fresh from the local time zone on each call, and independent of the user's offset.
        /// </summary>
        public TimeSpan LocalMachineTimeOffset => TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

        public TimeSpan UserTimeOffset
        {
            get => _userTimeOffsetPersistenceService.UserTimeOffset;
            set
            {
                if (_userTimeOffsetPersistenceService.UserTimeOffset == value)
                {
                    return;
                }
                // The new value is stored before any notification, so handlers that read
                // UserTimeOffset already see it.
                _userTimeOffsetPersistenceService.UserTimeOffset = value;
                TimeOffsetChanged.Raise();
                _userTimeOffsetChangedEvent.ForEachListener(l => l.OnUserTimeOffsetChanged());
            }
        }

        public DateTime ConvertToUserTime(DateTimeWithTimeZone dateTimeWithTimeZone)
        {
            return UtcToUserTime(dateTimeWithTimeZone.DateTimeInUtc);
        }

        /// <summary>
        /// Reset bypasses the setter, so neither event fires. It does nothing when the persistence
        /// service lacks the extended interface.
        /// </summary>
        public void Reset()
        {
            if (_userTimeOffsetPersistenceService is IExtendedUserTimeOffsetPersistenceService extendedUserTimeOffsetPersistenceService)
            {
                extendedUserTimeOffsetPersistenceService.Reset();
            }
        }

        public DateTime UtcToUserTime(DateTime utcTime)
        {
            var userTimeOffset = UserTimeOffset;
            return UtcToUserTime(in utcTime, in userTimeOffset);
        }

        /// <summary>
        /// Reverses UtcToUserTime: 15:00 with an offset of +03:00 gives 12:00 marked Utc. MinValue
        /// stays MinValue, since subtracting a positive offset from it would go out of range.
        /// </summary>
        public DateTime UserTimeToUtc(DateTime userTime)
        {
            if (userTime == DateTime.MinValue)
            {
                return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            }
            return DateTime.SpecifyKind(userTime.Subtract(UserTimeOffset), DateTimeKind.Utc);
        }

        /// <summary>
        /// The input's Kind is ignored and only its ticks are shifted, so 12:00 with an offset of
        /// +03:00 becomes 15:00 marked Local. DateTime.MinValue is kept as MinValue, because adding
        /// a negative offset to it would throw.
        /// </summary>
        private static DateTime UtcToUserTime(in DateTime utcTime, in TimeSpan userTimeOffset)
        {
            if (utcTime == DateTime.MinValue)
            {
                return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Local);
            }
            return DateTime.SpecifyKind(utcTime.Add(userTimeOffset), DateTimeKind.Local);
        }
    }
}
