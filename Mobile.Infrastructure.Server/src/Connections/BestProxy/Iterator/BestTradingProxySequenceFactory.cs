/*
 * Builds the proxy order used to connect to one trading plant and environment. Each call makes a
 * sort strategy for that pair and wraps it with the given proxies in a BestProxySequence, which is
 * returned as the sequence.
 */
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.Server;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
	[Export(typeof(IBestTradingProxySequenceFactory))]
	public sealed class BestTradingProxySequenceFactory : IBestTradingProxySequenceFactory
	{
		private readonly IProxyListSortStrategyFactory _proxyListSortStrategyFactory;

		public BestTradingProxySequenceFactory(IProxyListSortStrategyFactory proxyListSortStrategyFactory)
		{
			_proxyListSortStrategyFactory = proxyListSortStrategyFactory;
		}

		public IEnumerable<IProxyInfo> Create(IReadOnlyCollection<IProxyInfo> proxyInfos, string plantId, string environment)
		{
			var strategy = _proxyListSortStrategyFactory.CreateServerConnectionProxySortStrategy(plantId, environment);

			return new BestProxySequence(proxyInfos, strategy);
		}
	}
}
