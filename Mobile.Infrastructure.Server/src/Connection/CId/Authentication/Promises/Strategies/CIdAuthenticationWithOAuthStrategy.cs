/*
 * Maps an OAuth sign-in response into a token result using the profile's own token, or wraps an
 * error into a failed result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>Reads an OAuth (broker token) sign-in or relogin response.</summary>
    public sealed class CIdAuthenticationWithOAuthStrategy : ICIdAuthenticationPromiseStrategy<CIdTokenAuthenticationResult>
    {
        private readonly ICIdProfileTranslator _profileTranslator;

        public CIdAuthenticationWithOAuthStrategy(ICIdProfileTranslator profileTranslator)
        {
            _profileTranslator = profileTranslator;
        }

        public CIdTokenAuthenticationResult CreateSuccessfulResult(object response)
        {
            var profile = _profileTranslator.ToDomain(((IProtoCHAuthPellaroRes)response).PellaroProfile);
            // No fallback token is used here: the result holds whatever token the profile carries,
            // even null.
            return new CIdTokenAuthenticationResult(profile, profile.AuthToken, null);
        }

        public CIdTokenAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdTokenAuthenticationResult(error);
        }
    }
}
