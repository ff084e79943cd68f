/*
 * Signs in through Facebook, Google or Apple. Each public method records the registration method,
 * awaits that provider's external token and passes it to a shared handler. A failed token request
 * becomes a failed result carrying the provider's error. A successful one is sent to the
 * connection manager together with the token type and the keepLoggedIn flag. A cancelled login
 * becomes a failure with an empty-message error, a successful login becomes a new success result
 * with no error, and a failed login returns the connection manager's result unchanged.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.ViewModels.CId;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ThirdPartyAuthentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Singleton, typeof(IThirdPartyAuthenticationService))]
    public class ThirdPartyAuthenticationService : IThirdPartyAuthenticationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();
        private readonly IAppleTokenProvider _appleTokenProvider;
        private readonly IConnectionManager _connectionManager;
        private readonly ICurrentRegistrationMethodService _currentRegistrationMethodService;
        private readonly IFacebookTokenProvider _facebookTokenProvider;
        private readonly IGoogleTokenProvider _googleTokenProvider;

        public ThirdPartyAuthenticationService(IFacebookTokenProvider facebookTokenProvider, IGoogleTokenProvider googleTokenProvider, IAppleTokenProvider appleTokenProvider, IConnectionManager connectionManager, ICurrentRegistrationMethodService currentRegistrationMethodService)
        {
            _googleTokenProvider = googleTokenProvider;
            _appleTokenProvider = appleTokenProvider;
            _connectionManager = connectionManager;
            _facebookTokenProvider = facebookTokenProvider;
            _currentRegistrationMethodService = currentRegistrationMethodService;
        }

        public async Task<CIdAuthenticationResult> LoginWithFacebookAsync(bool keepLoggedIn)
        {
            // The registration method is set before the token request, so it stays set even when
            // the request fails or throws.
            _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Facebook;
            _logger.Info("Begin await RequestToken");
            // Of the three providers, only the Facebook path logs around the token await.
            var requestExternalTokenResult = await _facebookTokenProvider.RequestToken();
            _logger.Info("End await RequestToken");
            return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Facebook, requestExternalTokenResult, keepLoggedIn);
        }

        public async Task<CIdAuthenticationResult> LoginWithGoogleAccountAsync(bool keepLoggedIn)
        {
            _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Google;
            var requestExternalTokenResult = await _googleTokenProvider.RequestToken();
            return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Google, requestExternalTokenResult, keepLoggedIn);
        }

        public async Task<CIdAuthenticationResult> LoginWithAppleAccountAsync(bool keepLoggedIn)
        {
            _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.Apple;
            var requestExternalTokenResult = await _appleTokenProvider.RequestToken();
            return await HandleThirdPartyAuthenticationResult(ExternalTokenType.Apple, requestExternalTokenResult, keepLoggedIn);
        }

        private async Task<CIdAuthenticationResult> HandleThirdPartyAuthenticationResult(ExternalTokenType tokenType, RequestExternalTokenResult tokenResult, bool keepLoggedIn)
        {
            // Only Succeed decides the branch; Token is read only on success, and Error only on
            // failure.
            if (tokenResult.Succeed)
            {
                return await LoginToCIdWithExternalToken(tokenType, tokenResult.Token, keepLoggedIn);
            }
            return new CIdAuthenticationResult(false, tokenResult.Error);
        }

        private async Task<CIdAuthenticationResult> LoginToCIdWithExternalToken(ExternalTokenType tokenType, string token, bool keepLoggedIn)
        {
            _logger.Info("Begin await LoginToCIdWithExternalToken");
            // A cancelled login is handled through HandleCancellation rather than thrown, so
            // callers still receive a CIdAuthenticationResult.
            var tokenAuthenticationResult = await _connectionManager.LoginToCIdWithExternalToken(token, tokenType, keepLoggedIn).HandleCancellation();
            if (tokenAuthenticationResult == null)  // promise was cancelled
            {
                _logger.Info("End await LoginToCIdWithExternalToken. Promise was cancelled");
                return new CIdAuthenticationResult(false, new Error(string.Empty));
            }
            _logger.Info("End await LoginToCIdWithExternalToken. tokenAuthenticationResult: " + tokenAuthenticationResult.FormatForLog());
            // On success a fresh result with a null error is returned instead of the connection
            // manager's object; on failure that object is passed through, keeping its error.
            return tokenAuthenticationResult.Succeed ? new CIdAuthenticationResult(true, null) : tokenAuthenticationResult;
        }
    }
}
