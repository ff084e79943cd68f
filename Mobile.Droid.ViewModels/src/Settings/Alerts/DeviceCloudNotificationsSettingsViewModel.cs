/*
 * Holds the device's sound and vibration choices for cloud notifications, seeded from a memento
 * and saved back through the persistence service. Each setting lives in a thread-safe mutable
 * field whose change callback copies the new value into the memento and then starts a save.
 * Visibility comes straight from the device settings provider. The constructor must run on the
 * main thread, and Dispose releases both fields.
 */
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class DeviceCloudNotificationsSettingsViewModel : ViewModel, IDeviceCloudNotificationsSettingsViewModel
    {
        private readonly IDeviceNotificationsSettingsProvider _deviceNotificationsSettingsProvider;
        private readonly IMobileThreadSafeField<bool> _isSoundEnabled;
        private readonly IMobileThreadSafeField<bool> _isVibrationEnabled;
        private readonly IPersistenceService _persistenceService;
        private readonly DeviceCloudNotificationsSettingsMemento _settingsMemento;

        public DeviceCloudNotificationsSettingsViewModel(
            DeviceCloudNotificationsSettingsMemento settingsMemento,
            IPersistenceService persistenceService,
            IDeviceNotificationsSettingsProvider deviceNotificationsSettingsProvider)
        {
            // Construction is asserted to happen on the main thread, before either field is
            // created.
            ThreadAssert.IsMain();
            _settingsMemento = settingsMemento;
            _persistenceService = persistenceService;
            _deviceNotificationsSettingsProvider = deviceNotificationsSettingsProvider;

            // Initial values come from the memento, so the view model starts with whatever was
            // last saved; the change callback keeps the memento in step afterwards.
            _isSoundEnabled = MobileThreadSafeFields.CreateMutable(this, _settingsMemento.IsSoundEnabled, OnIsSoundEnabledChanged);
            _isVibrationEnabled = MobileThreadSafeFields.CreateMutable(this, _settingsMemento.IsVibrationEnabled, OnIsVibrationEnabledChanged);
        }

        public bool IsSoundEnabled
        {
            get { return _isSoundEnabled.Get(); }
            set { _isSoundEnabled.Set(value); }
        }

        public bool IsVibrationEnabled
        {
            get { return _isVibrationEnabled.Get(); }
            set { _isVibrationEnabled.Set(value); }
        }

        public bool IsVisible
        {
            // Read on each access, not cached, so it reflects the provider's current answer.
            get { return _deviceNotificationsSettingsProvider.IsSettingsAvailable; }
        }

        private void OnIsSoundEnabledChanged(bool latestValue)
        {
            // The memento is updated before the save is started, so the save includes the new
            // value.
            _settingsMemento.IsSoundEnabled = latestValue;
            _persistenceService.SaveAsync();
        }

        private void OnIsVibrationEnabledChanged(bool latestValue)
        {
            // Same order as for sound: update the memento, then start a save.
            _settingsMemento.IsVibrationEnabled = latestValue;
            _persistenceService.SaveAsync();
        }

        /// <summary>
        /// Releases only the two fields; the memento, persistence service and provider are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            _isSoundEnabled.Dispose();
            _isVibrationEnabled.Dispose();
        }
    }
}
