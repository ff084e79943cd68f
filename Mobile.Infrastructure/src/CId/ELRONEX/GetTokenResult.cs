/*
 * A ServerResult that also carries a token string, set through the constructor and read-only
 * afterwards.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class GetTokenResult : ServerResult
    {
        public GetTokenResult(bool succeed, Error error, string token) : base(succeed, error)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
