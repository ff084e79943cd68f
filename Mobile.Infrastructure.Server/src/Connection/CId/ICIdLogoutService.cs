/*
 * Sends a logout request over a given connection, asynchronously and cancellably.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    public interface ICIdLogoutService
    {
        Task SendRequest(ICIdConnection cidConnection, IPublicCancellationToken cancellationToken);
    }
}
