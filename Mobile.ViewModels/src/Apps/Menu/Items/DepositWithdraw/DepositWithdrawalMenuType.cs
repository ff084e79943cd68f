/*
 * Two modes for the deposit/withdrawal menu entry; Default is value zero, the enum's default.
 */
namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
	public enum DepositWithdrawalMenuType
	{
		Default,
		ExternalBrowser,
	}
}
