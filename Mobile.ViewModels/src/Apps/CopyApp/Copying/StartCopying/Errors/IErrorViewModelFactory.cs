/*
 * Turns start-copy rule kinds into error rows or plain message text, so errors are shown through
 * the same IWarningViewModel type as warnings.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors
{
	public interface IErrorViewModelFactory
	{
		IWarningViewModel CreateErrorViewModel(StartCopyRuleKind startCopyRuleKind);

		string GetMessage(StartCopyRuleKind startCopyRuleKind);
	}
}
