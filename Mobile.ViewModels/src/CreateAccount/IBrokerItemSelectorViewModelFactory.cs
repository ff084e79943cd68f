/*
 * Builds a broker entry from its name, copy flag and broker configuration.
 */
using Core.BrokerConfiguration;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IBrokerItemSelectorViewModelFactory
	{
		IBrokerItemSelectorViewModel Create(string name, bool isCopyEnabled, IBrokerConfiguration brokerConfiguration);
	}
}
