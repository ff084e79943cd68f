/*
 * Persists the repository's proxy list: a singular async operation reads the list from the
 * repository, writes it into the settings storage and then asks the persistence service to save.
 * It runs once at construction and again each time the repository raises NewProxyListDownloaded.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Server.Connections.BestProxy;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    [Export(InstanceKind.SingleInstance, typeof(ProxyListSaverDaemon))]
    public sealed class ProxyListSaverDaemon : IDisposable
    {
        private readonly IPersistenceService _persistenceService;
        private readonly IProxyListRepository _proxyListRepository;
        private readonly ISingularAsyncOperation _saveAsyncOperation;
        private readonly IProxyListSettingsStorage _settingsStorage;

        public ProxyListSaverDaemon(IProxyListRepository proxyListRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IProxyListSettingsStorage settingsStorage,
            IPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
            _proxyListRepository = proxyListRepository;
            _settingsStorage = settingsStorage;
            _saveAsyncOperation = singularAsyncOperationFactory.Create("ProxyListSaverDaemon", SaveProxiesAsync);

            _proxyListRepository.NewProxyListDownloaded += OnNewProxyListDownloaded;

            _saveAsyncOperation.Start();
        }

        private void OnNewProxyListDownloaded()
        {
            _saveAsyncOperation.Start();
        }

        /// <summary>
        /// A canceled token skips both writes. GetProxyList may wait for the startup download or
        /// trigger one more, and can return the built-in list, which then gets saved.
        /// </summary>
        private async System.Threading.Tasks.Task SaveProxiesAsync(IPublicCancellationToken token)
        {
            if (token.IsCanceled)
            {
                return;
            }

            await SaveProxyList(token);

            await _persistenceService.SaveAsync();
        }

        /// <summary>
        /// Only updates the settings storage in memory; the SaveAsync call that follows persists
        /// it.
        /// </summary>
        private async System.Threading.Tasks.Task SaveProxyList(IPublicCancellationToken token)
        {
            System.Collections.Generic.IEnumerable<Domain.Connection.IProxyInfo> info = await _proxyListRepository.GetProxyList(token);
            _settingsStorage.SetProxies(info);
        }

        public void Dispose()
        {
            _proxyListRepository.NewProxyListDownloaded -= OnNewProxyListDownloaded;
            _saveAsyncOperation.Dispose();
        }
    }
}
