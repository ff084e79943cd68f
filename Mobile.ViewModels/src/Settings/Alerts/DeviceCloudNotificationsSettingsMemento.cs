/*
 * Persisted device-level notification preferences for sound and vibration, plus a mapper that
 * reads and writes each property under its own property name. Both default to true, so a newly
 * created memento enables sound and vibration.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Settings.Alerts
{
    public class DeviceCloudNotificationsSettingsMemento : IRootMemento
    {
        public bool IsSoundEnabled { get; set; } = true;
        public bool IsVibrationEnabled { get; set; } = true;
    }

    public class DeviceCloudNotificationsSettingsMementoMap : ClassMap<DeviceCloudNotificationsSettingsMemento>
    {
        public DeviceCloudNotificationsSettingsMementoMap()
        {
            Map(nameof(DeviceCloudNotificationsSettingsMemento.IsSoundEnabled), t => t.IsSoundEnabled, (t, value) => t.IsSoundEnabled = value);
            Map(nameof(DeviceCloudNotificationsSettingsMemento.IsVibrationEnabled), t => t.IsVibrationEnabled, (t, value) => t.IsVibrationEnabled = value);
        }
    }
}
