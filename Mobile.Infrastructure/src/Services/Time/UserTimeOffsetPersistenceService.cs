/*
 * Keeps the user's time offset in memory and mirrors it to platform settings under the key
 * "current.user.time.offset". On construction it loads a saved value. If none exists, it takes the
 * local offset from ILocalTimeService and saves it at once.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Time;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Services.Time
{
    [Export(typeof(IExtendedUserTimeOffsetPersistenceService), typeof(IUserTimeOffsetPersistenceService))]
    public class UserTimeOffsetPersistenceService : IExtendedUserTimeOffsetPersistenceService
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;

        private TimeSpan _userTimeOffset;

        public UserTimeOffsetPersistenceService(ILocalTimeService localTimeService,
            IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            _localTimeService = localTimeService;
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;

            var savedTimespan = _platformSpecificSettingsStorage.GetTimeSpan("current.user.time.offset");
            if (savedTimespan.HasValue)
            {
                _userTimeOffset = savedTimespan.Value;
            }
            else
            {
                SetDefaultValue();
                _platformSpecificSettingsStorage.SetTimeSpan("current.user.time.offset", _userTimeOffset);
            }
        }

        public TimeSpan UserTimeOffset
        {
            get => _userTimeOffset;
            set
            {
                // Storage is written only when the value actually changes.
                if (_userTimeOffset == value)
                {
                    return;
                }

                _userTimeOffset = value;
                _platformSpecificSettingsStorage.SetTimeSpan("current.user.time.offset", _userTimeOffset);
            }
        }

        /// <summary>
        /// Restores the local offset in memory but clears the stored entry instead of saving it. So
        /// the next construction again finds nothing and takes whatever the local offset is at that
        /// time.
        /// </summary>
        public void Reset()
        {
            SetDefaultValue();
            _platformSpecificSettingsStorage.SetTimeSpan("current.user.time.offset", null);
        }

        private void SetDefaultValue()
        {
            _userTimeOffset = _localTimeService.TimeOffset;
        }
    }
}
