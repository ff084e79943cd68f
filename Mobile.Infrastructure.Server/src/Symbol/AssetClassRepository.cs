/*
 * Keeps the asset-class list in a repository collection and drives its ready status from the
 * server connection. The constructor hooks IsReadyChanged and loads at once if the connection is
 * already ready. Each later change to ready loads again, while a change to not ready only clears
 * IsReady. A load replaces the whole collection before setting IsReady, so listeners see ready
 * only with the new items in place. Dispose unhooks the communicator.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// The asset classes of the server, requested each time the server connection becomes ready.
    /// Ready once the list is in; a lost connection makes it not ready but keeps the last list.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAssetClassRepository))]
    public sealed class AssetClassRepository : ReadyStatusProviderBase, IAssetClassRepository, IDisposable
    {
        private readonly IAssetClassTranslator _assetClassTranslator;
        private readonly IRepositoryItemsCollection<IAssetClass> _assetClasses;
        private readonly IServerCommunicator _serverCommunicator;

        public AssetClassRepository(IServerCommunicator serverCommunicator, IAssetClassTranslator assetClassTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _assetClassTranslator = assetClassTranslator;
            _assetClasses = repositoryItemsCollectionFactory.Create<IAssetClass>();
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            // Subscribing first and then checking covers a connection that was ready before
            // construction, which raises no change event.
            if (_serverCommunicator.IsReady)
            {
                Load();
            }
        }

        public IRepositoryItems<IAssetClass> AssetClasses => _assetClasses;

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                Load();
            }
            else
            {
                IsReady = false;
            }
        }

        private void Load()
        {
            _serverCommunicator.SendRequestAsPromise(new ProtoAssetClassListReq()).OnSuccess(result =>
            {
                // Any other response type is ignored, so the list and ready status stay as they
                // were. Nothing retries until the connection becomes ready again.
                if (result.Response is ProtoAssetClassListRes response)
                {
                    // Clear followed by AddRange replaces the list rather than merging, so classes
                    // that the server no longer sends disappear.
                    _assetClasses.Clear();
                    _assetClasses.AddRange(response.AssetClass.Select(_assetClassTranslator.ToDomain).ToArray());
                    IsReady = true;
                }
            });
        }

        public void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
