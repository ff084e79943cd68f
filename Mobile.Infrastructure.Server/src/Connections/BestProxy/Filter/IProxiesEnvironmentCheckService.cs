/*
 * Tells whether a proxy array passes a check on its numbers of demo and live proxies.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
    public interface IProxiesEnvironmentCheckService
    {
        bool MatchesNumberOfDemoAndLive(IProxyInfo[] proxies);
    }
}
