/*
 * Shows the suspended-broker notice and stops further navigation.
 */
namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox
{
	public interface IBrokerIsSuspendedNotificationService
	{
		void ShowAndStopNavigation();
	}
}
