/*
 * Builds proxy sequences ordered by one sort strategy, which is fetched from the injected factory
 * once, at construction. Every sequence created shares that strategy instance. Create wraps the
 * given collection as it is, without sorting it up front.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.Server;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
    [Export(InstanceKind.Singleton, typeof(IBestCidProxySequenceFactory))]
    public sealed class BestCidProxySequenceFactory : IBestCidProxySequenceFactory
    {
        private readonly IProxyListSortStrategy _strategy;

        public BestCidProxySequenceFactory(IProxyListSortStrategyFactory proxyListSortStrategyFactory)
        {
            // Runs once per factory instance, and the factory is exported as a singleton.
            _strategy = proxyListSortStrategyFactory.CreateCidConnectionProxySortStrategy();
        }

        public IEnumerable<IProxyInfo> Create(IReadOnlyCollection<IProxyInfo> proxyInfos)
        {
            return new BestProxySequence(proxyInfos, _strategy);
        }
    }
}
