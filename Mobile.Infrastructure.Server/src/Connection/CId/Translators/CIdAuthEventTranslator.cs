/*
 * Builds CIdAuthEventArgs from either a hub auth event or an external-token sign-in result,
 * mapping each source's auth method enum onto CIdAuthMethod. Both paths read the user id, email
 * and preferred language from a profile that may be absent.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdAuthEventTranslator))]
    public sealed class CIdAuthEventTranslator : ICIdAuthEventTranslator
    {
        /// <summary>
        /// Token, client agent, first-authentication flag and in-app token are copied straight from
        /// the event.
        /// </summary>
        public CIdAuthEventArgs ToDomain(ProtoCHPellaroAuthEvent proto)
        {
            var profile = proto.Profile;

            // With no profile, the user id becomes 0 and the email and language null, and the
            // event args are still built.
            return new CIdAuthEventArgs(proto.OneTimeAuthToken, ToDomain(proto.AuthMethod), proto.ClientAgent,
                profile?.UserId ?? 0, profile?.Email, profile?.PreferredLanguage, proto.IsFirstAuthentication, proto.InAppToken);
        }

        /// <summary>
        /// A sign-in through an external provider has no one-time token, client agent or in-app
        /// token; it is the first authentication when the account was just created.
        /// </summary>
        public CIdAuthEventArgs ToDomain(CIdExternalTokenAuthenticationResult result, ExternalTokenType externalTokenType)
        {
            var profile = result.Profile;

            return new CIdAuthEventArgs(null, ToDomain(externalTokenType), null,
                profile?.UserId ?? 0, profile?.Email, profile?.PreferredLanguage, result.IsNewlyCreated, null);
        }

        private static CIdAuthMethod ToDomain(ExternalTokenType externalTokenType)
        {
            switch (externalTokenType)
            {
                case ExternalTokenType.Facebook:
                    return CIdAuthMethod.Facebook;
                case ExternalTokenType.Google:
                    return CIdAuthMethod.Google;
                case ExternalTokenType.Apple:
                    return CIdAuthMethod.Apple;
                default:
                    // Only the three external providers are mapped; any other token type throws
                    // instead of falling back to a method.
                    throw new ArgumentOutOfRangeException(nameof(externalTokenType), externalTokenType, null);
            }
        }

        /// <summary>
        /// Unlike the external-token mapping, this one never throws.
        /// </summary>
        private static CIdAuthMethod ToDomain(ProtoCHPellaroAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case ProtoCHPellaroAuthMethod.Facebook:
                    return CIdAuthMethod.Facebook;
                case ProtoCHPellaroAuthMethod.Google:
                    return CIdAuthMethod.Google;
                case ProtoCHPellaroAuthMethod.Apple:
                    return CIdAuthMethod.Apple;
                case ProtoCHPellaroAuthMethod.OAuth:
                    return CIdAuthMethod.OAuth;
                default:
                    // Any value not matched above, including values with no enum name, is treated
                    // as an email sign-in.
                    return CIdAuthMethod.Email;
            }
        }
    }
}
