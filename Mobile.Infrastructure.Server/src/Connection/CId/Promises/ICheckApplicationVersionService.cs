/*
 * Checks the application version over a connection, asynchronously and cancellably, returning a
 * CheckApplicationVersionResult.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Server.Application.ApplicationVersion;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId.Promises
{
    public interface ICheckApplicationVersionService
    {
        Task<CheckApplicationVersionResult> CheckAsync(ICIdConnection connection, IPublicCancellationToken token);
    }
}
