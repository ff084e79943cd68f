/*
 * Downloads a proxy configuration from a URL within a timeout, cancellably.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public interface IProxyListDownloader
    {
        Task<IProxyConfiguration> GetProxyListAsync(string url, TimeSpan timeout, IPublicCancellationToken cancellationToken);
    }
}
