/*
 * Base for confirmation dialog fragments: a simple dialog with body text and OK and Cancel button
 * labels, where each button can be hidden on its own.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Dialogs.Base
{
	public interface IConfirmationDialogFragmentViewModelBase : ISimpleDialogViewModel, IDisposable
	{
		string Content { get; }
		string OkButtonText { get; }
		string CancelButtonText { get; }
		bool IsOkButtonVisible { get; }
		bool IsCancelButtonVisible { get; }
	}
}
