/*
 * Sound and vibration switches for device push notifications, plus a visibility flag; the view
 * model is disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IDeviceCloudNotificationsSettingsViewModel : IDisposable
    {
        bool IsSoundEnabled { get; set; }
        bool IsVibrationEnabled { get; set; }
        bool IsVisible { get; }
    }
}
