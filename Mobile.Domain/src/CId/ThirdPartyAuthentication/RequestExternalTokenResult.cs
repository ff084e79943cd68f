/*
 * Immutable result whose private constructor is reachable only through Success and Failure, so a
 * result holds either a token or an error, never both.
 */
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// The token a third-party sign-in gave, or the error it ended with.
    /// </summary>
    public class RequestExternalTokenResult
    {
        private RequestExternalTokenResult(bool succeed, string token, Error error)
        {
            Succeed = succeed;
            Token = token;
            Error = error;
        }

        public bool Succeed { get; }

        public string Token { get; }

        public Error Error { get; }

        /// <summary>
        /// The token is not checked, so a null or empty token still yields Succeed true.
        /// </summary>
        public static RequestExternalTokenResult Success(string token) => new RequestExternalTokenResult(true, token, null);

        public static RequestExternalTokenResult Failure(Error error) => new RequestExternalTokenResult(false, null, error);
    }
}
