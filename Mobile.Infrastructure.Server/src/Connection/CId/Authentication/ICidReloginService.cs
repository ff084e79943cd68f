/*
 * Attempts a relogin over a connection with a previously loaded token, asynchronously and
 * cancellably, yielding a token authentication result.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public interface ICidReloginService
    {
        Task<CIdTokenAuthenticationResult> TryReloginAsync(ICIdConnection connection, string loadedToken, IPublicCancellationToken cancellationToken);
    }
}
