/*
 * Adds one validation rule on CanStartCopy. The rule reports the view model's ErrorText as the
 * error when it has characters, and returns null, meaning no error, otherwise.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	[Export(InstanceKind.Transient, typeof(IStartCopyingErrorsViewModelValidator))]
	public class StartCopyingErrorsViewModelValidator : MobileValidatorBase<IStartCopyingErrorsViewModel>, IStartCopyingErrorsViewModelValidator
	{
		public StartCopyingErrorsViewModelValidator()
		{
			AddRule(nameof(IStartCopyingErrorsViewModel.CanStartCopy), HasErrors);
		}

		private static string HasErrors(IStartCopyingErrorsViewModel viewModel)
			=> viewModel.ErrorText.HasChars() ? viewModel.ErrorText : null;
	}
}
