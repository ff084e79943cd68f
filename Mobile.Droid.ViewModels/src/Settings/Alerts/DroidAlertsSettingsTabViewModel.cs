/*
 * Android alerts settings tab. It reuses the shared tab base for trade account notifications,
 * email confirmation, build configuration and connection state. On top of that it adds a device
 * cloud notifications settings view model, created once from its factory. The tab owns that child
 * and disposes it before the base cleanup.
 */
using Core.Container;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class DroidAlertsSettingsTabViewModel : AlertsSettingsTabViewModelBase, IDroidAlertsSettingsTabViewModel
    {
        public DroidAlertsSettingsTabViewModel(
            IFactory<IDeviceCloudNotificationsSettingsViewModel> generalCloudNotificationsSettingsViewModelFactory,
            IFactory<ICurrentTradeAccountNotificationsSettingsViewModel> currentTradeAccountNotificationsSettingsViewModelFactory,
            IFactory<IEmailConfirmationViewModel> emailConfirmationViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
            : base(
                currentTradeAccountNotificationsSettingsViewModelFactory,
                emailConfirmationViewModelFactory,
                buildConfiguration,
                cIdMainConnectionStatusProvider,
                currentAccountIsSharedWithMeValueSourceFactory)
        {
            // Created in the constructor, so the property is set for the tab's whole lifetime and
            // never replaced.
            DeviceCloudNotificationsSettings = generalCloudNotificationsSettingsViewModelFactory.Create();
        }

        public IDeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        public override void Dispose()
        {
            // The child this class created is disposed first, then the base releases what it set
            // up.
            DeviceCloudNotificationsSettings.Dispose();
            base.Dispose();
        }
    }
}
