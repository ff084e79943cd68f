/*
 * Creates logo view models for the last logged-in user. Every instance shares the repository and
 * user information service injected here. Each call makes a new instance that subscribes to the
 * service, so callers should dispose what they get.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Accounts.Selector;

[Export(typeof(IDummyBrokerLogoViewModelFactory))]
public sealed class DummyBrokerLogoViewModelFactory : IDummyBrokerLogoViewModelFactory
{
    private readonly IBrokerLogoRepository _brokerLogoRepository;
    private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;

    public DummyBrokerLogoViewModelFactory(
        IBuildConfiguration buildConfiguration,
        IBrokerLogoRepository brokerLogoRepository,
        ILastLoggedInUserInformationService lastLoggedInUserInformationService
    )
    {
        _brokerLogoRepository = brokerLogoRepository;
        _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
    }

    /// <summary>
    /// The visibility flag is passed through unchanged.
    /// </summary>
    public IBrokerLogoViewModel Create(bool isVisible)
    {
        return new DummyBrokerLogoViewModel(isVisible, _lastLoggedInUserInformationService, _brokerLogoRepository);
    }
}
