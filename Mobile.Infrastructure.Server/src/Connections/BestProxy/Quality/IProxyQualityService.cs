/*
 * Tracks proxy outcomes: errors and successful connections per proxy, a reset, and whether any
 * proxy has connected.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Quality
{
    public interface IProxyQualityService
    {
        void Clear();
        void AddError(IProxyInfo proxyInfo);
        void MarkConnected(IProxyInfo proxyInfo);
        bool HasAnyConnectedProxy();
    }
}
