/*
 * Holds the server's light symbol list in three views that are replaced together on each
 * successful load: all symbols, the enabled subset and an id lookup. The _isLoadRequested flag
 * coordinates demand and connection. LoadSymbolsIfNeeded sets it, a failed or unexpected reply
 * clears it so a later call retries, and a change to ready re-sends the request while it is set.
 * IsReady turns true only after all three views are filled, and Dispose unhooks the communicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Symbol.LightSymbols
{
    /// <summary>
    /// Requests the server's symbol list (ProtoSymbolsListReq) on the first LoadSymbolsIfNeeded of
    /// a server session, or when the session becomes ready after one. A lost connection makes it not ready and lets the next demand load again;
    /// the last list stays until then.
    /// </summary>
    public sealed class LightSymbolStorage : ReadyStatusProviderBase, ILightSymbolStorage, IDisposable
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ILightSymbolTranslator _lightSymbolTranslator;
        private readonly IRepositoryItemsCollection<ILightSymbol> _symbols;
        private readonly IRepositoryItemsCollection<ILightSymbol> _enabledSymbols;
        /// <summary>
        /// Rebuilt as a new dictionary on each load instead of being edited, and swapped in whole.
        /// </summary>
        private Dictionary<long, ILightSymbol> _symbolsById = new Dictionary<long, ILightSymbol>();
        /// <summary>
        /// Set from the first demand until a failed load. While it is set, further calls send
        /// nothing and a change to ready reloads.
        /// </summary>
        private bool _isLoadRequested;

        public LightSymbolStorage(IServerCommunicator serverCommunicator, ILightSymbolTranslator lightSymbolTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _lightSymbolTranslator = lightSymbolTranslator;
            _symbols = repositoryItemsCollectionFactory.Create<ILightSymbol>();
            _enabledSymbols = repositoryItemsCollectionFactory.Create<ILightSymbol>();
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
        }

        public IRepositoryItems<ILightSymbol> Symbols => _symbols;

        public IRepositoryItems<ILightSymbol> EnabledSymbols => _enabledSymbols;

        public ILightSymbol GetSymbolById(long id)
        {
            return _symbolsById.TryGetValue(id, out var symbol) ? symbol : null;
        }

        public void LoadSymbolsIfNeeded()
        {
            // Calls made while a request is pending, or after a successful load, send nothing.
            if (_isLoadRequested)
            {
                return;
            }

            // A demand made before the session is ready is kept and sent when it becomes ready.
            _isLoadRequested = true;
            if (!_serverCommunicator.IsReady)
            {
                return;
            }

            // The success and failure handlers run later. A failure clears the flag so that a
            // later call can try again.
            _serverCommunicator.SendRequestAsPromise(new ProtoSymbolsListReq()).OnSuccess(result =>
            {
                // An unexpected response type clears the flag so the next call retries; the
                // previous lists and ready status remain.
                if (!(result.Response is ProtoSymbolsListRes response))
                {
                    _isLoadRequested = false;
                    return;
                }

                var symbols = response.Symbol.Select(_lightSymbolTranslator.Translate).ToArray();
                // GroupBy then First keeps the first of several symbols sharing an id, where
                // ToDictionary alone would throw on the duplicate. Example: ids 5, 7, 5 give two
                // entries, and 5 maps to the first symbol.
                _symbolsById = symbols.GroupBy(s => s.Id).ToDictionary(g => g.Key, g => g.First());
                // The lists keep every translated symbol in response order, duplicates included.
                _symbols.Clear();
                _symbols.AddRange(symbols);
                _enabledSymbols.Clear();
                _enabledSymbols.AddRange(symbols.Where(s => s.IsEnabled));
                // Set last so that listeners woken by ready find all three views filled.
                IsReady = true;
            }).OnFailure(() => _isLoadRequested = false);
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                // The flag is cleared first because LoadSymbolsIfNeeded returns at once while it
                // is set. Without this, the pending demand would never be sent.
                if (_isLoadRequested)
                {
                    _isLoadRequested = false;
                    LoadSymbolsIfNeeded();
                }

                return;
            }

            // Only the ready status drops. The lists keep their content and the flag stays as it
            // is, so if it is set the next change to ready reloads.
            IsReady = false;
        }

        public void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }
    }
}
