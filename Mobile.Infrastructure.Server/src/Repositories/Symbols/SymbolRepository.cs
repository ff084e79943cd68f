/*
 * Resolves symbols from loaded-symbol storage, falls back to loaders for any that are missing, and
 * keeps stored symbols fresh when the server reports changes. Readiness needs both the server
 * communicator and the storage to be ready. Losing readiness cancels the session token, and each
 * time readiness evaluates to true a fresh token replaces it. Change events add symbol ids to a
 * pending set. A single processing loop loads a snapshot of that set by id, updates storage,
 * raises SymbolsUpdated and the event source, removes the snapshot ids and repeats until the set
 * is empty or the repository is not ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Infrastructure.Server.Symbol;

namespace Mobile.Infrastructure.Server.Repositories.Symbols
{
    [Export(InstanceKind.Single, typeof(ISymbolRepository))]
    public sealed partial class SymbolRepository : ReadyStatusProviderBase, ISymbolRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolRepository");
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbolByAutochartistAliasLoader _symbolByAutochartistAliasLoader;
        private readonly ISymbolByIdLoader _symbolByIdLoader;
        private readonly ISymbolByNameLoader _symbolByNameLoader;
        private readonly ISymbolByTradingCentralAliasLoader _symbolByTradingCentralLoader;
        private readonly ISymbolRepositoryEventSource _symbolRepositoryEventSource;
        /// <summary>
        /// Ids from change events that have not yet been refreshed. They are cleared when the
        /// communicator becomes ready, and otherwise removed only after the load that queried them
        /// completes.
        /// </summary>
        private readonly HashSet<long> _symbolWithChangesIds = new HashSet<long>();
        /// <summary>
        /// True while a by-id refresh load is in flight, so that new change events only add ids
        /// instead of starting a second concurrent load.
        /// </summary>
        private bool _isSymbolsWithChangesProcessing;
        /// <summary>
        /// Token for the current ready session. Refresh loads take its threading token, so
        /// cancelling it on loss of readiness cancels those loads.
        /// </summary>
        private IPrivateCancellationToken _sessionToken;

        public SymbolRepository(IServerCommunicator serverCommunicator,
            ILoadedSymbolStorage loadedSymbolStorage,
            ISymbolByIdLoader symbolByIdLoader,
            ISymbolByNameLoader symbolByNameLoader,
            ISymbolByTradingCentralAliasLoader symbolByTradingCentralLoader,
            ISymbolByAutochartistAliasLoader symbolByAutochartistAliasLoader,
            ISymbolRepositoryEventSource symbolRepositoryEventSource,
            IPrivateCancellationTokenFactory cancellationTokenFactory): base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _loadedSymbolStorage = loadedSymbolStorage;
            _symbolByIdLoader = symbolByIdLoader;
            _symbolByNameLoader = symbolByNameLoader;
            _cancellationTokenFactory = cancellationTokenFactory;
            _symbolByTradingCentralLoader = symbolByTradingCentralLoader;
            _symbolByAutochartistAliasLoader = symbolByAutochartistAliasLoader;
            _symbolRepositoryEventSource = symbolRepositoryEventSource;
            
            // These subscriptions are detached in Dispose.
            _serverCommunicator.IsReadyChanged += OnCommunicatorIsReadyChanged;
            _serverCommunicator.RegisterCallback<ProtoSymbolHasChangesEvent>(OnProtoSymbolHasChangesEvent);
            _loadedSymbolStorage.IsReadyChanged += OnSymbolStorageReadyChanged;

            // Created before SetupIsReady so that a not-ready start has a token to check and
            // cancel.
            _sessionToken = _cancellationTokenFactory.Create();
            SetupIsReady();
        }

        public event Action<IEnumerable<long>> SymbolsUpdated;

        /// <summary>
        /// Routes a single id through the batch lookup. Success yields the first model, or null
        /// when none came back. A failure with no error is reported as Other.
        /// </summary>
        public IPromise<GetSymbolModelPromiseResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken)
        {
            return GetSeveralSymbolModelsByIds(new[] {symbolId}, cancellationToken)
                .ConvertResult(
                    result => GetSymbolModelPromiseResult.CreateSuccess(result.SymbolModels.FirstOrDefault()),
                    result => GetSymbolModelPromiseResult.CreateFailed(result.Error ?? GetSymbolError.Other));
        }

        /// <summary>
        /// Single-alias variant of GetSymbols. Success uses Single, so the result must hold exactly
        /// one model. A failure without an error maps to InvalidSymbolId, not Other.
        /// </summary>
        private IPromise<GetSymbolModelPromiseResult> GetSymbolByAlias(string symbolAlias,
            Func<string, ISymbol> tryGetLoadedSymbolByAlias, Func<IEnumerable<string>, IPromise<GetSeveralSymbolModelsPromiseResult>> loadSymbolsByAliases,
            Func<ISymbol, string> aliasGetter,
            IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var resultPromise = new Promise<GetSymbolModelPromiseResult>(cancellationToken);
            
            GetSymbols(new[] { symbolAlias }, tryGetLoadedSymbolByAlias, loadSymbolsByAliases, aliasGetter, cancellationToken)
                .OnSuccess(r => resultPromise.RaiseCompleted(GetSymbolModelPromiseResult.CreateSuccess(r.SymbolModels.Single())))
                .OnFailure(r => resultPromise.RaiseCompleted(GetSymbolModelPromiseResult.CreateFailed(r.Error ?? GetSymbolError.InvalidSymbolId)));
            
            return resultPromise;
        }
        
        private void OnCommunicatorIsReadyChanged()
        {
            // Pending change ids collected before the communicator became ready are discarded, not
            // reprocessed.
            if (_serverCommunicator.IsReady)
            {
                _symbolWithChangesIds.Clear();
            }

            SetupIsReady();
        }

        private void OnSymbolStorageReadyChanged()
        {
            SetupIsReady();
        }

        private void SetupIsReady()
        {
            // Both dependencies must be ready. Either one raising its ready event re-runs this
            // evaluation.
            IsReady = _serverCommunicator.IsReady && _loadedSymbolStorage.IsReady;

            if (!IsReady)
            {
                // Guards against cancelling the same token twice when several not-ready
                // notifications arrive in a row.
                if (!_sessionToken.IsCanceled)
                {
                    _sessionToken.Cancel();
                }
            }
            else
            {
                _sessionToken = _cancellationTokenFactory.Create();
            }
        }

        private void OnProtoSymbolHasChangesEvent(ProtoSymbolHasChangesEvent protoSymbolHasChangesEvent, string args)
        {
            // Duplicate ids collapse in the set. While a load is running, the new ids are picked
            // up by the loop's next pass.
            _symbolWithChangesIds.AddRange(protoSymbolHasChangesEvent.SymbolId);
            if (_isSymbolsWithChangesProcessing)
            {
                return;
            }

            ProcessSymbolsWithChanges();
        }

        private void ProcessSymbolsWithChanges()
        {
            // When not ready, the loop stops but leaves pending ids in the set, and they wait for
            // the next change event.
            if (!IsReady)
            {
                _isSymbolsWithChangesProcessing = false;
                return;
            }

            // A copy is taken so that ids arriving during the load survive the later removal. For
            // example, if {1,2} are queried and 3 arrives mid-load, the set afterwards is {3},
            // which the next pass queries.
            var symbolsToQuery = new HashSet<long>(_symbolWithChangesIds);
            if (!symbolsToQuery.Any())
            {
                _isSymbolsWithChangesProcessing = false;
            }
            else
            {
                // ReSharper disable PossibleMultipleEnumeration
                _isSymbolsWithChangesProcessing = true;
                _symbolByIdLoader.LoadSymbols(symbolsToQuery, _sessionToken.SystemThreadingToken)
                    .OnSuccess(UpdateLoadedSymbolsInStorage)
                    .OnCompleted(
                        result =>
                        {
                            // Removing only the queried ids and then recursing makes the loop end
                            // once no ids remain or readiness is lost.
                            _symbolWithChangesIds.RemoveRange(symbolsToQuery);
                            ProcessSymbolsWithChanges();
                        });
            }
        }
        
        /// <summary>
        /// Models with unknown ids are added to storage. Known ones are paired with their stored
        /// instance, the pair being recorded before Update is called on that instance, and handed
        /// to the event source.
        /// </summary>
        private void UpdateLoadedSymbolsInStorage(GetSeveralSymbolModelsPromiseResult promiseResult)
        {
            var symbolPairs = new List<SymbolPair>();
            
            foreach (var symbolModel in promiseResult.SymbolModels)
            {
                var loadedSymbol = _loadedSymbolStorage.TryGetLoadedSymbolById(symbolModel.Id);
                
                if (loadedSymbol == null)
                {
                    _loadedSymbolStorage.Add(symbolModel);
                }
                            
                if (loadedSymbol != null)
                {
                    symbolPairs.Add(new SymbolPair(loadedSymbol, symbolModel));
                }

                loadedSymbol?.Update(symbolModel);
            }

            // SymbolsUpdated carries every returned id, including newly added ones, while the
            // event source only sees pairs for symbols that were already stored.
            SymbolsUpdated.Raise(promiseResult.SymbolModels.Select(s => s.Id).ToArray());
            _symbolRepositoryEventSource.HandleSymbolsUpdated(symbolPairs);
        }

        /// <summary>
        /// Deduplicates keys and asks the loader only for keys missing from storage, calling it
        /// even when none are missing. Each key is then resolved from storage first, then from the
        /// loaded models. For example, keys [A, A, B] with A stored gives keysToLoad [B]; if B
        /// loads, 2 of 2 keys resolve and the result is full.
        /// </summary>
        private IPromise<GetSeveralSymbolModelsPromiseResult> GetSymbols<TKey>(IEnumerable<TKey> keys, Func<TKey, ISymbol> tryGetSymbolByKey,
            Func<IEnumerable<TKey>, IPromise<GetSeveralSymbolModelsPromiseResult>> getSymbolByKeyAsync,
            Func<ISymbol, TKey> keyGetter, IPublicCancellationToken cancellationToken)
        {
            var resultPromise = new Promise<GetSeveralSymbolModelsPromiseResult>(cancellationToken);

            var uniqueSymbolKeys = new HashSet<TKey>(keys);
            var keysToLoad = uniqueSymbolKeys.Where(key => tryGetSymbolByKey(key) == null).ToArray();
            
            getSymbolByKeyAsync(keysToLoad)
                .OnCompleted(
                    loadingResult =>
                    {
                        var loadedSymbols = new List<ISymbol>();

                        // ReSharper disable once PossibleMultipleEnumeration
                        var symbolsByKeys = loadingResult.SymbolModels.ToDictionary(keyGetter);
                        
                        // ReSharper disable once PossibleMultipleEnumeration
                        foreach (var symbolKey in uniqueSymbolKeys)
                        {
                            // Storage is checked again because the symbol may have been stored
                            // while the load was in progress.
                            var symbol = tryGetSymbolByKey(symbolKey);
                            if (symbol == null)
                            {
                                symbol = symbolsByKeys.GetItemOrDefault(symbolKey);

                                // Loaded symbols are stored only while storage is ready, but they
                                // are returned either way.
                                if (symbol != null && _loadedSymbolStorage.IsReady)
                                {
                                    _loadedSymbolStorage.Add(symbol);
                                }
                            }

                            if (symbol != null)
                            {
                                loadedSymbols.Add(symbol);
                            }
                        }

                        var isFullResult = loadedSymbols.Count == uniqueSymbolKeys.Count;
                        // Partial only when the loader said so and some keys are still unresolved.
                        var isPartial = loadingResult.IsPartial && !isFullResult;

                        if (loadingResult.Error != null)
                        {
                            // The error is logged, yet the promise still completes with whatever
                            // was resolved, carrying the error along.
                            _logger.Info($"Failed to get symbols by keys: {string.Join(",", uniqueSymbolKeys)}, error: {loadingResult.Error}, {loadingResult.ErrorDescription}");
                        }

                        resultPromise.RaiseCompleted(new GetSeveralSymbolModelsPromiseResult(isFullResult, isPartial, loadedSymbols, loadingResult.Error, loadingResult.ErrorDescription));
                    })
                .OnFailure(result => { _logger.Info($"Failed to get symbols by keys: {string.Join(",", uniqueSymbolKeys)}, error: {result.Error}, {result.ErrorDescription}"); });
            
            return resultPromise;
        }

        /// <summary>
        /// Detaches every handler attached in the constructor and cancels the session token if it
        /// is still live.
        /// </summary>
        public void Dispose()
        {
            _loadedSymbolStorage.IsReadyChanged -= OnSymbolStorageReadyChanged;
            _serverCommunicator.UnregisterCallback<ProtoSymbolHasChangesEvent>(OnProtoSymbolHasChangesEvent);
            _serverCommunicator.IsReadyChanged -= OnCommunicatorIsReadyChanged;

            if (!_sessionToken.IsCanceled)
            {
                _sessionToken.Cancel();
            }
        }
    }
}
