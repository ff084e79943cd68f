/*
 * Checks whether a proxy list covers both environments: it needs at least one proxy with a "demo"
 * entry and at least one with a "live" entry, and one proxy may supply both. Matching is exact and
 * case-sensitive.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Filter
{
    [Export(typeof(IProxiesEnvironmentCheckService))]
    public sealed class ProxiesEnvironmentCheckService : IProxiesEnvironmentCheckService
    {
        private const string Demo = "demo";
        private const string Live = "live";

        public bool MatchesNumberOfDemoAndLive(IProxyInfo[] proxies)
        {
            // An empty array returns false.
            return proxies.Any(IsDemo) && proxies.Any(IsLive);
        }

        public static bool IsDemo(IProxyInfo proxyInfo)
        {
            return proxyInfo.ProxyEnvironments.Any(e => e.EnvironmentType == Demo);
        }

        public static bool IsLive(IProxyInfo proxyInfo)
        {
            return proxyInfo.ProxyEnvironments.Any(e => e.EnvironmentType == Live);
        }
    }
}
