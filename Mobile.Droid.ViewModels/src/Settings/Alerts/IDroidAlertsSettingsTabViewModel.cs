/*
 * Android alerts settings tab that adds device cloud notification settings to the shared tab.
 */
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDroidAlertsSettingsTabViewModel : IAlertsSettingsTabViewModel
    {
        IDeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }
    }
}
