/*
 * Builds a token sign-in result from an optional profile response, keeping the sent token when the
 * profile has none.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises
{
    /// <summary>
    /// A token sign-in answers with the profile; when it carries no new token the sent one stays
    /// in use.
    /// </summary>
    [Export(typeof(ICIdTokenAuthenticationResultFactory))]
    public sealed class CIdTokenAuthenticationResultFactory : ICIdTokenAuthenticationResultFactory
    {
        private readonly ICIdProfileTranslator _profileTranslator;

        public CIdTokenAuthenticationResultFactory(ICIdProfileTranslator profileTranslator)
        {
            _profileTranslator = profileTranslator;
        }

        public CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response)
        {
            // A null response or a response without a profile gives a null profile rather than an
            // exception.
            var profile = response?.PellaroProfile == null ? null : _profileTranslator.ToDomain(response.PellaroProfile);
            // Example: the profile token is null or "", so the token that was sent stays in use;
            // any other value replaces it.
            var authToken = string.IsNullOrEmpty(profile?.AuthToken) ? originalAuthToken : profile.AuthToken;
            // A result built here never carries an error.
            return new CIdTokenAuthenticationResult(profile, authToken, null);
        }
    }
}
