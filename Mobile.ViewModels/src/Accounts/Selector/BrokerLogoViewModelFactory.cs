/*
 * Builds broker logo view models from one shared repository and build configuration, which are
 * injected once and passed to every instance created. Each overload chooses which logo constructor
 * to use. That choice decides whether visibility comes from the build configuration or from the
 * caller.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;

namespace Mobile.ViewModels.Accounts.Selector;

[Export(typeof(IBrokerLogoViewModelFactory))]
public sealed class BrokerLogoViewModelFactory : IBrokerLogoViewModelFactory
{
    private readonly IBrokerLogoRepository _brokerLogoRepository;
    private readonly IBuildConfiguration _buildConfiguration;

    public BrokerLogoViewModelFactory(IBuildConfiguration buildConfiguration, IBrokerLogoRepository brokerLogoRepository)
    {
        _buildConfiguration = buildConfiguration;
        _brokerLogoRepository = brokerLogoRepository;
    }

    /// <summary>
    /// Visibility follows the build configuration, so the logo shows only in cross-broker builds.
    /// </summary>
    public IBrokerLogoViewModel Create(ICIdTraderAccount cIdTraderAccount)
    {
        return new BrokerLogoViewModel(cIdTraderAccount, _buildConfiguration, _brokerLogoRepository);
    }

    /// <summary>
    /// The caller's flag replaces the build configuration check. The account's broker name and
    /// title are still used for the lookup.
    /// </summary>
    public IBrokerLogoViewModel Create(ICIdTraderAccount cIdTraderAccount, bool isVisible)
    {
        return new BrokerLogoViewModel(cIdTraderAccount.BrokerName, cIdTraderAccount.BrokerTitle, isVisible, _brokerLogoRepository);
    }

    /// <summary>
    /// For a broker known only by its name and title, with no account object. Visibility again
    /// comes from the build configuration.
    /// </summary>
    public IBrokerLogoViewModel Create(string immutableSimplifiedName, string brokerTitle)
    {
        return new BrokerLogoViewModel(immutableSimplifiedName, brokerTitle, _buildConfiguration, _brokerLogoRepository);
    }
}
