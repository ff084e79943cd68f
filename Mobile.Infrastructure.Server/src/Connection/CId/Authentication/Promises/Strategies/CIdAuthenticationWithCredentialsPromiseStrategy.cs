/*
 * Maps an e-mail and password sign-in response into a credentials result holding the profile and
 * its token, or wraps an error into a failed result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>Reads an e-mail and password sign-in response.</summary>
    public sealed class CIdAuthenticationWithCredentialsPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdCredentialsAuthenticationResult>
    {
        private readonly ICIdProfileTranslator _profileTranslator;

        public CIdAuthenticationWithCredentialsPromiseStrategy(ICIdProfileTranslator profileTranslator)
        {
            _profileTranslator = profileTranslator;
        }

        public CIdCredentialsAuthenticationResult CreateSuccessfulResult(object response)
        {
            // The response must implement IProtoCHAuthPellaroRes; any other type makes the cast
            // throw.
            var profile = _profileTranslator.ToDomain(((IProtoCHAuthPellaroRes)response).PellaroProfile);
            // The token is always taken from the translated profile; the middle argument is always
            // null.
            return new CIdCredentialsAuthenticationResult(profile.AuthToken, null, profile);
        }

        public CIdCredentialsAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdCredentialsAuthenticationResult(error);
        }
    }
}
