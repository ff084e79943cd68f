/*
 * Creates the suspended-broker dialog from a title and a subtitle.
 */
namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
	public interface IBrokerIsSuspendedDialogViewModelFactory
	{
		IBrokerIsSuspendedDialogViewModel Create(
			string title,
			string subtitle);
	}
}
