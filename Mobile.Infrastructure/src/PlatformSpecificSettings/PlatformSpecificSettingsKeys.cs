/*
 * String keys for platform-specific settings entries.
 */
namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    public static class PlatformSpecificSettingsKeys
    {
        /// <summary>
        /// Because these are consts, their values are copied into calling code at compile time, and
        /// changing a value makes reads look at a different stored entry.
        /// </summary>
        public const string CurrentCulture = "current.culture";
        public const string CurrentCultureDroidUIThreadCache = "current.culture.droid.ui.thread.cache";
        public const string CurrentUserTimeOffset = "current.user.time.offset";
        public const string ChartAtTheLeftSide = "current.tablet.ui.chartatleftside";
        public const string MachineId = "device.IdentifierForVendor";
    }
}
