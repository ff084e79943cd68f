using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies
{
    /// <summary>The session is already authenticated by a server event: only success or the error is told.</summary>
    public sealed class CIdAuthenticationByAuthEventPromiseStrategy : ICIdAuthenticationPromiseStrategy<CIdAuthenticationResult>
    {
        public CIdAuthenticationResult CreateSuccessfulResult(object response)
        {
            return new CIdAuthenticationResult(true, null);
        }

        public CIdAuthenticationResult CreateFailedResult(Error error)
        {
            return new CIdAuthenticationResult(false, error);
        }
    }
}
