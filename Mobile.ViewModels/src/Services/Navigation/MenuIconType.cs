/*
 * Main icons for menu items, covering trading, account, funds, help and diagnostic entries. Menu
 * builders take it as nullable, so an item may have no icon.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public enum MenuIconType
	{
		CreateOrder,
		CreatePriceAlert,
		Search,
		Settings,
		Chat,
		Profile,
		BecomeProvider,
		Deposit,
		Withdrawal,
		ChangeLeverage,
		Share,
		Tutorial,
		SignOut,
		EnableMemoryMeasurement,
		Report,
		MemoryMonitor,
		Edit,
		Danger,
		GC,
		List,
		Download,
		ManageAccounts,
		NewTradingAccount,
		NewLiveAccount,
		NewDemoAccount,
		MyElronex,
		FollowUs,
	}
}
