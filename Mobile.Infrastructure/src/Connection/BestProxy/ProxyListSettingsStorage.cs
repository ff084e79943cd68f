/*
 * Converts proxies to and from the entries of the shared ProxyListMemento: each read builds a new
 * array, and each write replaces the whole Proxies list.
 */
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(IProxyListSettingsStorage))]
    public sealed class ProxyListSettingsStorage : IProxyListSettingsStorage
    {
        private readonly ProxyListMemento _memento;

        public ProxyListSettingsStorage(ProxyListMemento memento)
        {
            _memento = memento;
        }

        public IProxyInfo[] GetProxyListFromMemento()
        {
            return _memento.Proxies.Select(item => item.CreateServerProxyInfoFromMemento()).ToArray();
        }

        /// <summary>
        /// An empty input leaves the memento with an empty list, so the next startup finds no saved
        /// proxies.
        /// </summary>
        public void SetProxies(IEnumerable<IProxyInfo> proxyInfo)
        {
            _memento.Proxies = proxyInfo.Select(item => item.CreateProxyInfoMemento()).ToList();
        }
    }
}
