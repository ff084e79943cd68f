/*
 * Maps a sign-up response into a result holding the translated profile, or wraps an error into a
 * failed result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>Reads a sign-up response.</summary>
    public sealed class CIdSignUpPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdSignUpResult>
    {
        private readonly ICIdProfileTranslator _profileTranslator;

        public CIdSignUpPromiseStrategy(ICIdProfileTranslator profileTranslator)
        {
            _profileTranslator = profileTranslator;
        }

        public CIdSignUpResult CreateSuccessfulResult(object response)
        {
            // The response must implement IProtoCHAuthPellaroRes; any other type makes the cast
            // throw.
            return new CIdSignUpResult(_profileTranslator.ToDomain(((IProtoCHAuthPellaroRes)response).PellaroProfile));
        }

        public CIdSignUpResult CreateFailedResult(Error error)
        {
            return new CIdSignUpResult(error);
        }
    }
}
