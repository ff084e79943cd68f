/*
 * Dialog for the not-allowed-in-location case, with body text.
 */
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.NotAllowedInLocation
{
	public interface INotAllowedInLocationDialogViewModel : IDialogViewModel
	{
		string Content { get; }
	}
}
