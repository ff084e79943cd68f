/*
 * Blocking state of the start-copying screen: combined error text, a CanStartCopy flag, and
 * per-rule error rows in a UI-thread collection. It takes part in validation, raises property
 * changes and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingErrorsViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
	{
		string ErrorText { get; }

		bool CanStartCopy { get; }

		UIThreadCollection<IWarningViewModel> ErrorViewModels { get; }
	}
}
