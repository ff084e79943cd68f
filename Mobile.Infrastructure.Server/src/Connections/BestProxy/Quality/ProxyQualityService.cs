/*
 * Keeps two per-proxy sets of marks, one for successful connections and one for errors. Each proxy
 * is keyed by its friendly name, or its host name if that is absent, or its IP address after that.
 * One singleton instance holds this state for all callers. Clear resets both sets.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Quality
{
    [Export(InstanceKind.Singleton, typeof(IProxyQualityService))]
    public sealed class ProxyQualityService : IProxyQualityService
    {
        private readonly HashSet<string> _connectedSet = new HashSet<string>();
        private readonly HashSet<string> _errorsSet = new HashSet<string>();

        public void Clear()
        {
            _errorsSet.Clear();
            _connectedSet.Clear();
        }

        public void AddError(IProxyInfo proxyInfo)
        {
            _errorsSet.Add(GetKey(proxyInfo));
            // Each call also increments the error count on the proxy object itself, so repeated
            // errors are counted while HasErrors stays a yes/no answer. Clear does not reset this
            // count.
            proxyInfo.ErrorsCount++;
        }

        public void MarkConnected(IProxyInfo proxyInfo)
        {
            _connectedSet.Add(GetKey(proxyInfo));
        }

        public bool HasAnyConnectedProxy() => _connectedSet.Any();

        public bool WasConnected(IProxyInfo proxyInfo)
        {
            return _connectedSet.Contains(GetKey(proxyInfo));
        }

        public bool HasErrors(IProxyInfo proxyInfo)
        {
            return _errorsSet.Contains(GetKey(proxyInfo));
        }

        private static string GetKey(IProxyInfo proxyInfo)
        {
            // Proxies with none of the three names share the empty-string key and are marked
            // together. Two proxies with the same friendly name also share a key, even if their
            // hosts differ.
            return proxyInfo.FriendlyName ?? proxyInfo.HostName ?? proxyInfo.IPAddress ?? "";
        }
    }
}
