/*
 * Shows the not-allowed-in-location notice and stops navigation.
 */
namespace Mobile.ViewModels.Dialogs.NotAllowedInLocation
{
	public interface INotAllowedInLocationDialogService
	{
		void ShowAndStopNavigation();
	}
}
