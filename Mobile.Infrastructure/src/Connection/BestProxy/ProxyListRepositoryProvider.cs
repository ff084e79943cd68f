/*
 * Exposes the proxy list repository through a Lazy, so the repository and the startup download
 * that its constructor begins are created on the first read of Repository, not when the provider
 * is built.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(IProxyListRepositoryProvider))]
    public class ProxyListRepositoryProvider : IProxyListRepositoryProvider
    {
        public ProxyListRepositoryProvider(Lazy<IProxyListRepository> newProxyListRepository)
        {
            _newProxyListRepository = newProxyListRepository;
        }

        public IProxyListRepository Repository
        {
            get => _newProxyListRepository.Value;
        }

        private readonly Lazy<IProxyListRepository> _newProxyListRepository;
    }
}
