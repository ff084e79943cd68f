/*
 * Outcome of a credentials login. On success the base receives true and a null error, and the
 * profile, auth token and one-time token are stored. On failure the base receives false and the
 * error, and these three properties stay null.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    public class CIdCredentialsAuthenticationResult : CIdAuthenticationResult
    {
        public CIdCredentialsAuthenticationResult(string authToken, string oneTimeAuthToken, CIdUserProfile profile) : base(true, null)
        {
            Profile = profile;
            AuthToken = authToken;
            OneTimeAuthToken = oneTimeAuthToken;
        }

        public CIdCredentialsAuthenticationResult(Error error) : base(false, error)
        {
        }

        public CIdUserProfile Profile { get; }
        public string AuthToken { get; }
        public string OneTimeAuthToken { get; }
    }
}
