/*
 * Shows the daily account status alert notification.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
	public interface IDailyAccountStatusAlertNotificationService
	{
		void Show();
	}
}
