/*
 * Immutable record carrying one authentication event's tokens, auth method, client agent, user id,
 * email, language and first-login flag.
 */
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    public record CIdAuthEventArgs(string OneTimeAuthToken, CIdAuthMethod AuthMethod, string ClientAgent, long UserId, string Email, string PreferredLanguage, bool IsFirstAuthentication, string InAppToken)
    {

    }
}
