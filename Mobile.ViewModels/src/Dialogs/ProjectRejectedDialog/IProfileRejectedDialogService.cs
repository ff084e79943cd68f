/*
 * Shows the account-activation refusal dialog asynchronously and accepts a cancellation token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Dialogs.ProjectRejectedDialog
{
	public interface IProfileRejectedDialogService
	{
		Task ShowWeAreNotAllowedToActivateYourAccountDialog(IPublicCancellationToken publicCancellationToken);
	}
}
