/*
 * Declares the dialog calls that view models await. Most results come wrapped in DialogResult<T>,
 * whose T is the answer: bool for confirmations, the chosen item, the typed text or the pressed
 * DialogButton. The message box, the residency message box and the price alert return a plain
 * Task, and the check-box dialog returns a bare bool. Only some of the calls take an
 * IPublicCancellationToken.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.CommandViewModel;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs
{
	public interface IDialogService
	{
		Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);
		Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

		Task<DialogResult<bool>> ShowModalConfirmationWithNavigationLockAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

		Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);
		/// <summary>
		/// The items array supplies the choices, preselectedItem is the one marked at first, and
		/// displayNameAccessor turns each item into its shown label.
		/// </summary>
		Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor);
		Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options);
		/// <summary>
		/// Both button titles default to null, so a caller may pass only the title and the content.
		/// </summary>
		Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null);
		Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items) where T : ICommandViewModel;
		/// <summary>
		/// The title comes from a delegate rather than a fixed string, and each item must be an
		/// ICheckBoxItemViewModel.
		/// </summary>
		Task<bool> ShowCheckBoxesDialogAsync<T>(Func<string> titleGetter, T[] items) where T : ICheckBoxItemViewModel;
		Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken);
		Task<DialogResult<bool>> ShowUsaResidencyConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);
		
		Task ShowUsaResidencyMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);
		
		Task ShowPriceAlertAsync(string title, string content);
	}
}
