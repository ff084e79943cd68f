/*
 * Maps a social sign-in response into a result holding the translated profile and whether the
 * account was just created, or wraps an error into a failed result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>Reads a social sign-in response; a create response means the user is new.</summary>
    public sealed class CIdAuthenticationWithExternalTokenPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdExternalTokenAuthenticationResult>
    {
        private readonly ICIdProfileTranslator _profileTranslator;

        public CIdAuthenticationWithExternalTokenPromiseStrategy(ICIdProfileTranslator profileTranslator)
        {
            _profileTranslator = profileTranslator;
        }

        public CIdExternalTokenAuthenticationResult CreateSuccessfulResult(object response)
        {
            // Only Facebook and Google create responses count as newly created; any other
            // successful response gives false.
            var isNewlyCreated = response is ProtoCHCreatePellaroFacebookRes || response is ProtoCHCreatePellaroGoogleRes;
            return new CIdExternalTokenAuthenticationResult(
                _profileTranslator.ToDomain(((IProtoCHAuthPellaroRes)response).PellaroProfile), isNewlyCreated);
        }

        public CIdExternalTokenAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdExternalTokenAuthenticationResult(error);
        }
    }
}
