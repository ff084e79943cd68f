/*
 * Decides whether a trader account should appear disabled in copy flows because its owner has not
 * confirmed an email address. ShouldDisableNotConfirmedAccount reads the build configuration,
 * broker availability and the logged-in user on each call and keeps no state of its own.
 */
using Core.Container.Attributes;
using Core.BrokerConfiguration;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.ViewModels.Apps.CopyApp.Copying;

[Export(InstanceKind.Single, "Copy", typeof(ICopyAccountAvailabilityProvider))]
public class CopyAccountAvailabilityProvider : ICopyAccountAvailabilityProvider
{
    private readonly IBrokerIsAvailableInCurrentConfigurationProvider _brokerIsAvailableInCurrentConfigurationProvider;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

    public CopyAccountAvailabilityProvider(
        IBuildConfiguration buildConfiguration,
        IBrokerIsAvailableInCurrentConfigurationProvider brokerIsAvailableInCurrentConfigurationProvider,
        ICIdLoggedInUserService cIdLoggedInUserService)
    {
        _buildConfiguration = buildConfiguration;
        _brokerIsAvailableInCurrentConfigurationProvider = brokerIsAvailableInCurrentConfigurationProvider;
        _cIdLoggedInUserService = cIdLoggedInUserService;
    }

    public bool ShouldDisableNotConfirmedAccount(ICIdTraderAccount account)
    {
        // When the build's CrossBrokerType is not All and the account's broker is available here,
        // the account is never disabled, whatever the email state.
        if (_buildConfiguration.CrossBrokerType != CrossBrokerType.All && _brokerIsAvailableInCurrentConfigurationProvider.IsAvailable(account.BrokerName))
        {
            return false;
        }

        // With no logged-in user the left side of the comparison is null, and null == false is
        // false, so the account stays enabled. Only an OAuth broker account whose user has
        // IsEmailConfirmed false is disabled.
        return account.IsOAuthBroker && _cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed == false;
    }
}
