using Mobile.Domain.Account;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;

namespace Mobile.ViewModels.CreateAccount
{
	/// <summary>
	/// Account form choices for the cross-broker page, kept in memory for the page's lifetime only.
	/// </summary>
	public class CrossBrokerCreateAccountPropertiesStorage : ICrossBrokerCreateDemoAccountPropertiesStorage, ICrossBrokerCreateLiveAccountPropertiesStorage
	{
		public string Currency { get; set; }

		public int Leverage { get; set; }

		public bool IsSwapFree { get; set; }

		public AccountArrangementType AccountArrangementType { get; set; }

		public bool AreAdvancedSettingsExpanded { get; set; }
	}
}
