/*
 * Promise result for an auth token request. The string constructor marks success and sets
 * AuthToken; the error constructor marks failure and sets Error, leaving the other property at its
 * default.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Promises;

namespace Mobile.Domain.CId.Authentication
{
    public class CIdAuthTokenResult : PromiseResult
    {
        public CIdAuthTokenResult(string authToken) : base(true)
        {
            AuthToken = authToken;
        }

        public CIdAuthTokenResult(CIdAuthTokenRequestError error) : base(false)
        {
            Error = error;
        }

        public string AuthToken { get; }
        public CIdAuthTokenRequestError Error { get; }
    }
}
