/*
 * Keeps the trading endpoints for one plant and environment and hands them out in order, with
 * every access guarded by a single lock. UpdateAsync fetches the best trading proxy sequence and
 * pairs each proxy with the build's server web socket port. GetNextEndpoint walks that list, and
 * Reset rewinds it. MarkFailed and MarkConnected adjust the proxies' error counts, and
 * MarkConnected also moves its endpoint to the front.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Connection.Connection;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Server.Connections.Server
{
    /// <summary>
    /// Hands out the trading proxies of the account's plant and environment one after another,
    /// best first; after Reset the walk starts again from the first one. The proxy that connected
    /// last is moved to the front.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITradingConnectionProxyProvider))]
    public sealed class TradingConnectionProxyProvider : ITradingConnectionProxyProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IProxyListRepository _proxyListRepository;
        private readonly object _sync = new object();

        /// <summary>
        /// Each endpoint is paired with its proxy so that MarkFailed and MarkConnected can update
        /// that proxy's error count. UpdateAsync replaces the whole list under the lock.
        /// </summary>
        private List<(ConnectionEndPoint EndPoint, IProxyInfo Proxy)> _endpoints = new List<(ConnectionEndPoint, IProxyInfo)>();
        private int _nextIndex;

        public TradingConnectionProxyProvider(IProxyListRepository proxyListRepository, IBuildConfiguration buildConfiguration)
        {
            _proxyListRepository = proxyListRepository;
            _buildConfiguration = buildConfiguration;
        }

        public async Task UpdateAsync(string plantId, string environment, IPublicCancellationToken publicCancellationToken)
        {
            // The await happens outside the lock, and the new list is swapped in only afterwards,
            // so readers see either the old list or the new one.
            var proxies = await _proxyListRepository.CreateBestProxySequenceForTradingAsync(plantId, environment, publicCancellationToken);
            var port = _buildConfiguration.ServerWebSocketPort;
            var endpoints = proxies.Select(proxy => (ConnectionEndPoint.FromProxy(proxy, port), proxy)).ToList();

            lock (_sync)
            {
                _endpoints = endpoints;
                _nextIndex = 0;
            }
        }

        public ConnectionEndPoint GetNextEndpoint()
        {
            lock (_sync)
            {
                // This returns null once every endpoint has been handed out; Reset or UpdateAsync
                // starts the walk from the first endpoint again.
                return _nextIndex < _endpoints.Count ? _endpoints[_nextIndex++].EndPoint : null;
            }
        }

        public void Reset()
        {
            lock (_sync)
            {
                _nextIndex = 0;
            }
        }

        public void MarkFailed(ConnectionEndPoint endpoint)
        {
            lock (_sync)
            {
                // An endpoint that is not in the list is ignored.
                var index = IndexOf(endpoint);
                if (index >= 0)
                {
                    _endpoints[index].Proxy.ErrorsCount++;
                }
            }
        }

        public void MarkConnected(ConnectionEndPoint endpoint)
        {
            lock (_sync)
            {
                var index = IndexOf(endpoint);
                if (index < 0)
                {
                    return;
                }

                // Example: with A, B, C and C connected, the order becomes C, A, B and C's error
                // count drops to 0; _nextIndex is left as it was.
                var connected = _endpoints[index];
                connected.Proxy.ErrorsCount = 0;
                _endpoints.RemoveAt(index);
                _endpoints.Insert(0, connected);
            }
        }

        private int IndexOf(ConnectionEndPoint endpoint)
        {
            // Matching uses == on ConnectionEndPoint, and a non-matching endpoint gives -1.
            return _endpoints.FindIndex(item => item.EndPoint == endpoint);
        }
    }
}
