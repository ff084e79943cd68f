/*
 * Translates social sign-in token types and CId auth methods into the provider string sent to CId
 * and into CIdLoginMethod values.
 */
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class ExternalTokenTypeExtensions
    {
        /// <summary>The social provider name the CId sign-in request carries.</summary>
        public static string ToProto(this ExternalTokenType externalTokenType)
        {
            // Uses the enum member name lowercased, so Google becomes "google".
            return externalTokenType.ToString().ToLowerInvariant();
        }

        public static CIdLoginMethod ToLoginMethod(this ExternalTokenType externalTokenType)
        {
            switch (externalTokenType)
            {
                case ExternalTokenType.Facebook: return CIdLoginMethod.Facebook;
                case ExternalTokenType.Google: return CIdLoginMethod.Google;
                // Every value other than Facebook and Google, including unnamed ones, maps to
                // Apple.
                default: return CIdLoginMethod.Apple;
            }
        }

        public static CIdLoginMethod ToLoginMethod(this CIdAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case CIdAuthMethod.Facebook: return CIdLoginMethod.Facebook;
                case CIdAuthMethod.Google: return CIdLoginMethod.Google;
                case CIdAuthMethod.Apple: return CIdLoginMethod.Apple;
                case CIdAuthMethod.OAuth: return CIdLoginMethod.OAuth;
                // Unlisted auth methods fall back to Email instead of throwing.
                default: return CIdLoginMethod.Email;
            }
        }
    }
}
