/*
 * Builds the broker header for a closed deal's card from the current broker configuration and the
 * build configuration, once, in the constructor. The logo comes from the broker's simplified name
 * and display name, and the link comes from the build configuration. Nothing is refreshed if the
 * configuration changes later.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
	[Export(InstanceKind.PerDependencyChain, typeof(IBrokerTitleViewModel))]
	public class BrokerTitleViewModel : IBrokerTitleViewModel
	{
		public BrokerTitleViewModel(
			IBrokerLogoViewModelFactory brokerLogoViewModelFactory,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IBuildConfiguration buildConfiguration)
		{
			var brokerConfiguration = brokerConfigurationRepository.CurrentBrokerConfiguration;
			BrokerLogoViewModel = brokerLogoViewModelFactory.Create(brokerConfiguration.ImmutableSimplifiedName, brokerConfiguration.Name);
			// The shown name is the broker's configured name followed by a fixed suffix.
			BrokerName = $"{brokerConfiguration.Name} miriNex";
			BrokerPlatformLink = buildConfiguration.MiriNexWebUrl;
		}

		public IBrokerLogoViewModel BrokerLogoViewModel { get; }
		public string BrokerName { get; }
		public string BrokerPlatformLink { get; }
	}
}
