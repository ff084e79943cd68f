/*
 * Outcomes of the first-account dialog, yielded by both its service and its view model tasks.
 */
namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
	public enum CreateFirstAccountInBrowserDialogResult
	{
		UrlOpened,
		InternalBrowserOpened,
		PellaroChanged,
		TypeAccount,
	}
}
