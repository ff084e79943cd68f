/*
 * Maps a token sign-in response through the result factory, supplying the token that was sent, or
 * wraps an error into a failed result.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>Reads a token sign-in response; the sent token backs a response without one.</summary>
    public sealed class CIdAuthenticationWithTokenPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdTokenAuthenticationResult>
    {
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        /// <summary>
        /// Fixed when the strategy is built; it is the fallback for a response without a token.
        /// </summary>
        private readonly string _authToken;

        public CIdAuthenticationWithTokenPromiseStrategy(ICIdTokenAuthenticationResultFactory resultFactory, string authToken)
        {
            _resultFactory = resultFactory;
            _authToken = authToken;
        }

        public CIdTokenAuthenticationResult CreateSuccessfulResult(object response)
        {
            // The as cast turns any other response type into null, which gives a null profile with
            // the sent token.
            return _resultFactory.Create(_authToken, response as IProtoCHAuthPellaroRes);
        }

        public CIdTokenAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdTokenAuthenticationResult(error);
        }
    }
}
