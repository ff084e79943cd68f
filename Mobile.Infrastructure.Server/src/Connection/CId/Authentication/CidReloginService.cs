/*
 * Chooses how a loaded token is replayed on relogin: when the build configuration enables broker
 * OAuth it goes to the OAuth relogin call, otherwise to plain token authentication. Both paths
 * receive the same connection, token and cancellation token, and the task is returned without
 * awaiting.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    [Export(typeof(ICidReloginService))]
    public class CidReloginService : ICidReloginService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdAuthenticationService _cIdAuthenticationService;

        public CidReloginService(IBuildConfiguration buildConfiguration,
            ICIdAuthenticationService cIdAuthenticationService)
        {
            _buildConfiguration = buildConfiguration;
            _cIdAuthenticationService = cIdAuthenticationService;
        }

        public Task<CIdTokenAuthenticationResult> TryReloginAsync(ICIdConnection connection, string loadedToken, IPublicCancellationToken cancellationToken)
        {
            // Read on every call rather than captured in the constructor, so the branch follows
            // the configuration value at call time.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return _cIdAuthenticationService.ReloginWithOAuthToken(connection, loadedToken, cancellationToken);
            }
            return _cIdAuthenticationService.AuthenticateWithToken(connection, loadedToken, cancellationToken);
        }
    }
}
