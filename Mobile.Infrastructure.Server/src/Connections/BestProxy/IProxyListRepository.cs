/*
 * Holds the proxy list and the client IP, and builds ordered proxy sequences from it: one for CId
 * and one for trading per plant and environment. Lists can be refreshed from cache or forced to
 * download, and NewProxyListDownloaded is raised for new downloads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public interface IProxyListRepository
    {
        string ClientIp { get; }

        bool IsInitialized { get; }

        /// <summary>
        /// Synchronous, unlike the other list queries.
        /// </summary>
        IReadOnlyCollection<IProxyInfo> GetAllProxiesForTroubleshooting();
        Task<IEnumerable<IProxyInfo>> GetProxyList(IPublicCancellationToken publicCancellationToken);
        Task<IReadOnlyCollection<IProxyInfo>> GetCurrentProxiesForBrokerAsync(string plantId, IPublicCancellationToken publicCancellationToken);
        Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForCidAsync(IPublicCancellationToken publicCancellationToken);
        Task<IEnumerable<IProxyInfo>> CreateBestProxySequenceForTradingAsync(string plantId, string environment, IPublicCancellationToken publicCancellationToken);
        Task ForceDownloadNewListAsync();
        Task UpdateCacheOrDownloadNewListAsync(IPublicCancellationToken publicCancellationToken);

        event Action NewProxyListDownloaded;
    }
}
