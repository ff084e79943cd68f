/*
 * Creates warning rows: one per start-copy rule kind, one for positions opening immediately, and
 * one for the equity stop-loss built from the selected account provider. GetMessage returns a rule
 * kind's text without building a row.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
	public interface IWarningViewModelFactory
	{
		IWarningViewModel CreateWarningViewModel(StartCopyRuleKind startCopyRuleKind);

		IWarningViewModel CreatePositionsWillImmediatelyOpenWarningViewModel();

		IWarningViewModel CreateEquityStopLossWillBeAppliedWarning(ISelectedAccountProvider selectedAccountProvider);

		string GetMessage(StartCopyRuleKind startCopyRuleKind);
	}
}
