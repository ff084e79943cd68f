/*
 * Read-write store for account form choices: currency, leverage, swap-free, arrangement, and
 * whether advanced settings are expanded.
 */
using Mobile.Domain.Account;

namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateAccountPropertiesStorage
	{
		string Currency { get; set; }
		int Leverage { get; set; }
		bool IsSwapFree { get; set; }
		AccountArrangementType AccountArrangementType { get; set; }
		bool AreAdvancedSettingsExpanded { get; set; }
	}
}
