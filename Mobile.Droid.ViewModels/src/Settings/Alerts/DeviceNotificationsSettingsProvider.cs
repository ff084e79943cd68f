using Android.OS;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// From Android 8 (O) on, sound and vibration of notifications are set per channel in the
    /// system settings, so the app's own switches are offered only below it.
    /// </summary>
    public class DeviceNotificationsSettingsProvider : IDeviceNotificationsSettingsProvider
    {
        public bool IsSettingsAvailable => Build.VERSION.SdkInt < BuildVersionCodes.O;
    }
}
