/*
 * Authenticates over a CId connection in several ways: saved token, external token, credentials,
 * sign-up, an auth event, and OAuth login or relogin. Each call is asynchronous, takes a
 * cancellation token and returns a result type matching its flow; the token and both OAuth calls
 * share CIdTokenAuthenticationResult.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    public interface ICIdAuthenticationService
    {
        Task<CIdTokenAuthenticationResult> AuthenticateWithToken(ICIdConnection connection, string authToken, IPublicCancellationToken cancellationToken);
        /// <summary>
        /// keepLoggedIn is passed only for external-token and credential logins, not for sign-up or
        /// token login.
        /// </summary>
        Task<CIdExternalTokenAuthenticationResult> AuthenticateWithExternalToken(ICIdConnection connection, string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn, IPublicCancellationToken cancellationToken);
        Task<CIdCredentialsAuthenticationResult> AuthenticateWithCredentials(ICIdConnection connection, string login, string password, bool keepLoggedIn, IPublicCancellationToken cancellationToken);
        Task<CIdSignUpResult> SignUp(ICIdConnection connection, string email, string password, IPublicCancellationToken cancellationToken);
        Task<CIdAuthenticationResult> AuthenticateByAuthEvent(ICIdConnection connection, IPublicCancellationToken cancellationToken);
        Task<CIdTokenAuthenticationResult> ReloginWithOAuthToken(ICIdConnection connection, string internalToken, IPublicCancellationToken cancellationToken);
        Task<CIdTokenAuthenticationResult> LoginWithOAuthToken(ICIdConnection connection, string externalToken, IPublicCancellationToken cancellationToken);
    }
}
