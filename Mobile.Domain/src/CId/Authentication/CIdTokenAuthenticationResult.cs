/*
 * Outcome of authentication with a token. Success stores the profile, auth token and in-app token.
 * Failure passes false and the error to the base and leaves all three null.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    public class CIdTokenAuthenticationResult : CIdAuthenticationResult
    {
        public CIdTokenAuthenticationResult(CIdUserProfile profile, string authToken, string inAppToken) : base(true, null)
        {
            Profile = profile;
            AuthToken = authToken;
            InAppToken = inAppToken;
        }

        public CIdTokenAuthenticationResult(Error error) : base(false, error)
        {
        }

        public CIdUserProfile Profile { get; }
        public string AuthToken { get; }
        public string InAppToken { get; }
    }
}
