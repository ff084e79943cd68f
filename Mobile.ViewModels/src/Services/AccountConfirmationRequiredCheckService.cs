/*
 * Decides whether an account must still confirm its email before it can continue. It combines the
 * build's cross-broker type, the caller's OAuth-broker flag and the logged-in user's
 * email-confirmed state, which comes from an injected user service.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;

namespace Mobile.ViewModels.Services
{
    [Export(InstanceKind.Singleton, typeof(IAccountConfirmationRequiredCheckService))]
    public class AccountConfirmationRequiredCheckService : IAccountConfirmationRequiredCheckService
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IBuildConfiguration _buildConfiguration;

        public AccountConfirmationRequiredCheckService(ICIdLoggedInUserService cIdLoggedInUserService, IBuildConfiguration buildConfiguration)
        {
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _buildConfiguration = buildConfiguration;
        }

        public bool IsAccountConfirmationRequired(bool isOAuthBrokerAccount)
        {
            // All three conditions must hold. With no logged-in user, the null-conditional yields
            // null, and null == false is false, so the method returns false.
            return _buildConfiguration.CrossBrokerType == CrossBrokerType.Boomerang 
                && isOAuthBrokerAccount 
                && _cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed == false;
        }
    }
}
