/*
 * Answers, for each broker configuration, whether account creation is available.
 */
using Core.BrokerConfiguration;

namespace Mobile.ViewModels.CreateAccount
{
	public interface IBrokersWithAvailableAccountCreationDetectionService
	{
		bool CanCreateAccount(IBrokerConfiguration brokerConfiguration);
	}
}
