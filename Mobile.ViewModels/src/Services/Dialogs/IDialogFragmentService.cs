/*
 * Declares awaitable dialog calls that each complete with the button the user pressed, as a
 * DialogButton, or with a ChartTutorialConfirmationResult for the chart tutorial. Every call
 * except the price alert takes an IPublicCancellationToken. The price alert takes only title and
 * content, with no button texts.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs
{
	public interface IDialogFragmentService
	{
		Task<DialogButton> ShowConfirmationDialogAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken);
		Task<DialogButton> ShowModalConfirmationDialogAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken);
		Task<DialogButton> ShowModalConfirmationDialogAsyncWithLockedNavigation(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken);
		Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken);
		Task<DialogButton> ShowPriceAlertDialogAsync(string title, string content);
	}
}
