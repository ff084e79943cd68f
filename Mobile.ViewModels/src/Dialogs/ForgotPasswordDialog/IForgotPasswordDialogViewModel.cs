/*
 * Forgot-password dialog with navigation parameters: an editable email, a description and a
 * read-only flag for input focus.
 */
using System.ComponentModel;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
	public interface IForgotPasswordDialogViewModel : ISimpleDialogViewModel, Services.Navigation.INavigatableViewModelWithParameter<ForgotPasswordDialogViewModelParameters>
	{
		string Email { get; set; }

		string Description { get; }

		bool InputTextFocused { get; }
	}
}
