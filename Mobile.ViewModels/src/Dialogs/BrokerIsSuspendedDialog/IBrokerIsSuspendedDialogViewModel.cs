/*
 * Simple dialog for a suspended broker, with body text.
 */
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
	public interface IBrokerIsSuspendedDialogViewModel : ISimpleDialogViewModel
	{
		string Content { get; }
	}
}
