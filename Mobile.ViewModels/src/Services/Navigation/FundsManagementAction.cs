/*
 * Outcomes for opening funds management: an embedded screen, an external browser or a broker OAuth
 * flow. The browser and OAuth outcomes are each split into live or demo and into deposit or
 * withdrawal, and account activation, Fallback and None complete the set.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public enum FundsManagementAction
	{
		OpenEmbeddedFundsManagement,
		OpenLiveDepositInExternalBrowser,
		OpenLiveWithdrawalInExternalBrowser,
		OpenDemoDepositInExternalBrowser,
		OpenDemoWithdrawalInExternalBrowser,
		NavigateToActivateAccount,
		OpenDemoWithdrawalBrokerOAuth,
		OpenDemoDepositBrokerOAuth,
		OpenLiveWithdrawalBrokerOAuth,
		OpenLiveDepositBrokerOAuth,
		Fallback,
		None
	}
}
