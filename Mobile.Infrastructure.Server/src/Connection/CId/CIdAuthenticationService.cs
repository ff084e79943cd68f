/*
 * Turns each sign-in, sign-up and re-login call into one authentication run on a given connection.
 * Every public method pairs a result strategy with a request object and hands both to the injected
 * authenticator through CreateTask; the strategy fixes the result type. Token, external-token,
 * credentials and sign-up requests come from one factory, and the two OAuth calls use a second
 * factory. AuthenticateByAuthEvent builds no request and passes true as isAlreadyAuthenticated.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId 
{
    [Export(typeof(ICIdAuthenticationService))]
    public class CIdAuthenticationService : ICIdAuthenticationService
    {
        /// <summary>
        /// Runs every request built here; this class keeps no state of its own between calls.
        /// </summary>
        private readonly ICIdAuthenticator _cIdAuthenticator;
        private readonly ICIdProtoAuthRequestsFactory _icIdProtoAuthRequestsFactory;
        /// <summary>
        /// This name differs from the field above only in letter case. This one builds the OAuth
        /// login and relogin requests, and the other builds the token, external-token, credentials
        /// and sign-up requests.
        /// </summary>
        private readonly ICIdProtoOAuthRequestsFactory _iCIdProtoAuthRequestsFactory;
        /// <summary>
        /// Used only by the token authentication strategy.
        /// </summary>
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        /// <summary>
        /// Passed to every strategy except the token and auth-event ones.
        /// </summary>
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CIdAuthenticationService(ICIdProfileTranslator userProfileTranslator, ICIdProtoAuthRequestsFactory icIdProtoAuthRequestsFactory, ICIdTokenAuthenticationResultFactory resultFactory,
                                        ICIdAuthenticator cidAuthenticator, ICIdProtoOAuthRequestsFactory iCIdProtoAuthRequestsFactory)
        {
            _userProfileTranslator = userProfileTranslator;
            _icIdProtoAuthRequestsFactory = icIdProtoAuthRequestsFactory;
            _resultFactory = resultFactory;
            _cIdAuthenticator = cidAuthenticator;
            _iCIdProtoAuthRequestsFactory = iCIdProtoAuthRequestsFactory;
        }

        public Task<CIdTokenAuthenticationResult> AuthenticateWithToken(ICIdConnection connection, string authToken, IPublicCancellationToken cancellationToken)
        {
            // This strategy is given the token itself as well as the result factory, unlike the
            // other strategies.
            CIdAuthenticationWithTokenPromiseStrategy strategy = new CIdAuthenticationWithTokenPromiseStrategy(_resultFactory, authToken);
            object request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithTokenRequest(authToken);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        public Task<CIdExternalTokenAuthenticationResult> AuthenticateWithExternalToken(ICIdConnection connection, string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn, IPublicCancellationToken cancellationToken)
        {
            CIdAuthenticationWithExternalTokenPromiseStrategy strategy = new CIdAuthenticationWithExternalTokenPromiseStrategy(_userProfileTranslator);
            object request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithExternalTokenRequest(externalToken, externalTokenType, keepLoggedIn);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        public Task<CIdCredentialsAuthenticationResult> AuthenticateWithCredentials(ICIdConnection connection, string login, string password, bool keepLoggedIn, IPublicCancellationToken cancellationToken)
        {
            CIdAuthenticationWithCredentialsPromiseStrategy strategy = new CIdAuthenticationWithCredentialsPromiseStrategy(_userProfileTranslator);
            object request = _icIdProtoAuthRequestsFactory.CreateAuthenticateWithCredentialsRequest(login, password, keepLoggedIn);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        public Task<CIdSignUpResult> SignUp(ICIdConnection connection, string email, string password, IPublicCancellationToken cancellationToken)
        {
            CIdSignUpPromiseStrategy strategy = new CIdSignUpPromiseStrategy(_userProfileTranslator);
            object request = _icIdProtoAuthRequestsFactory.CreateSignUpRequest(email, password);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        public Task<CIdAuthenticationResult> AuthenticateByAuthEvent(ICIdConnection connection, IPublicCancellationToken cancellationToken)
        {
            // No request is built: null is passed as the request, with isAlreadyAuthenticated set
            // to true.
            CIdAuthenticationByAuthEventPromiseStrategy strategy = new CIdAuthenticationByAuthEventPromiseStrategy();
            return CreateTask(true, connection, cancellationToken, null, strategy);
        }

        public Task<CIdTokenAuthenticationResult> ReloginWithOAuthToken(ICIdConnection connection, string internalToken, IPublicCancellationToken cancellationToken)
        {
            // Relogin and login share the same strategy type and differ only in the request: this
            // one is built from an internal token, and LoginWithOAuthToken's from an external one.
            CIdAuthenticationWithOAuthStrategy strategy = new CIdAuthenticationWithOAuthStrategy(_userProfileTranslator);
            object request = _iCIdProtoAuthRequestsFactory.CreateOAuthReloginRequest(internalToken);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        public Task<CIdTokenAuthenticationResult> LoginWithOAuthToken(ICIdConnection connection, string externalToken, IPublicCancellationToken cancellationToken)
        {
            CIdAuthenticationWithOAuthStrategy strategy = new CIdAuthenticationWithOAuthStrategy(_userProfileTranslator);
            object request = _iCIdProtoAuthRequestsFactory.CreateOAuthLoginRequest(externalToken);
            return CreateTask(false, connection, cancellationToken, request, strategy);
        }

        /// <summary>
        /// Forwards its arguments to the authenticator in a different order (request before
        /// strategy, token last). The constraint ties each strategy's result type to
        /// CIdAuthenticationResult.
        /// </summary>
        private Task<TResult> CreateTask<TResult>(bool isAlreadyAuthenticated, ICIdConnection connection, IPublicCancellationToken cancellationToken, object request, 
                                                  ICIdAuthenticationPromiseStrategy<TResult> strategy) where TResult : CIdAuthenticationResult
        {
            return _cIdAuthenticator.Authenticate(isAlreadyAuthenticated, connection, request, strategy, cancellationToken);
        }
    }
}
