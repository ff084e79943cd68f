/*
 * Runs one authentication request over a connection and uses the supplied strategy to turn the
 * response or error into TResult; the caller states whether it is already authenticated.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    public interface ICIdAuthenticator
    {
        Task<TResult> Authenticate<TResult>(bool isAlreadyAuthenticated, ICIdConnection connection, object request, ICIdAuthenticationPromiseStrategy<TResult> strategy, IPublicCancellationToken cancellationToken) where TResult : CIdAuthenticationResult;
    }
}
