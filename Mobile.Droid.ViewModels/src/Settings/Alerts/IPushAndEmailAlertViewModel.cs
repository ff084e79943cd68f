/*
 * Email alert view model with an added push notification switch.
 */
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IPushAndEmailAlertViewModel : IEmailAlertViewModel
    {
        bool IsPushNotificationsEnabled { get; set; }
    }
}
