/*
 * Reads the user's time offset from platform settings for the push notification extension, where
 * the offset may only be read. The stored text goes through TimeSpan.Parse, so a missing value
 * gives zero and any write throws.
 */
using System;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Services.Time
{
    public class NotificationServiceExtensionUserTimeOffsetPersistenceService : IUserTimeOffsetPersistenceService
    {
        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;

        public NotificationServiceExtensionUserTimeOffsetPersistenceService(IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
        }

        public TimeSpan UserTimeOffset
        {
            get
            {
                // A stored value that TimeSpan.Parse cannot read makes this getter throw a
                // FormatException.
                var timeOffset = _platformSpecificSettingsStorage.GetString("current.user.time.offset");

                return TimeSpan.Parse(timeOffset ?? "0");
            }
            set { throw new NotImplementedException("Time offset must not be changed inside push extension");}
        }
    }
}
