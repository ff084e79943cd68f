/*
 * Routes the server's depth events into the model storage for symbols that are loaded, and serves
 * depth models from that same storage by symbol and quote side. The constructor registers the
 * event callback and the readiness handler. Dispose removes both before the base disposal runs, so
 * neither handler fires once the repository is disposed.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth
{
    /// <summary>
    /// Applies the server's depth events to the order books of loaded symbols. Ready while the
    /// server connection is; a lost connection empties every book.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IMarketDepthRepository))]
    public sealed class MarketDepthRepository : ReadyStatusWrapper, IMarketDepthRepository
    {
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;
        private readonly IMarketDepthModelStorage _marketDepthModelStorage;
        private readonly IServerCommunicator _serverCommunicator;

        public MarketDepthRepository(IServerCommunicator serverCommunicator, IMarketDepthModelStorage marketDepthModelStorage,
            ILoadedSymbolStorage loadedSymbolStorage)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _marketDepthModelStorage = marketDepthModelStorage;
            _loadedSymbolStorage = loadedSymbolStorage;

            _serverCommunicator.RegisterCallback<ProtoDepthEvent>(OnDepthEvent);
            IsReadyChanged += OnIsReadyChanged;
        }

        /// <summary>
        /// Delegates to the model storage, which OnDepthEvent fills and OnIsReadyChanged empties.
        /// </summary>
        public IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType)
        {
            return _marketDepthModelStorage.GetMarketDepthForSymbol(symbol, marketDepthQuoteType);
        }

        /// <summary>
        /// Events for a symbol that is not in the loaded storage are dropped, not kept for later,
        /// so a book starts filling only once its symbol is loaded.
        /// </summary>
        private void OnDepthEvent(ProtoDepthEvent protoDepthEvent, string cmdId)
        {
            var symbol = _loadedSymbolStorage.TryGetLoadedSymbolById(protoDepthEvent.SymbolId);

            if (symbol != null)
            {
                _marketDepthModelStorage.UpdateMarketDepth(symbol, protoDepthEvent);
            }
        }

        /// <summary>
        /// Only the change to not ready does anything. Becoming ready again leaves the storage
        /// empty until new depth events rebuild it.
        /// </summary>
        private void OnIsReadyChanged()
        {
            if (!IsReady)
            {
                _marketDepthModelStorage.Clear();
            }
        }

        public override void Dispose()
        {
            _serverCommunicator.UnregisterCallback<ProtoDepthEvent>(OnDepthEvent);
            IsReadyChanged -= OnIsReadyChanged;
            base.Dispose();
        }
    }
}
