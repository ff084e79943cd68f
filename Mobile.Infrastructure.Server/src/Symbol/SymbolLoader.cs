/*
 * Base loader that fetches symbols from the server by key and keeps one pending promise per key,
 * so repeated requests for a key share a single server call. GetOrLoadSymbols first takes the
 * promises already cached, then sends one request for all keys not yet cached. It caches a per-key
 * promise for each of those keys and merges everything into one combined promise. Subclasses
 * choose the key type, build the request and derive each per-key promise from the shared response.
 * The cache is emptied whenever the communicator's readiness changes, and LoadSymbols bypasses the
 * cache entirely.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Mobile.Infrastructure.Server.Repositories.Symbols;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.Infrastructure.Server.Symbol
{
	public abstract class SymbolLoader<TKey> : ISymbolLoader<TKey>
	{
		private readonly IGetSeveralSymbolsPromiseFactory _getSeveralSymbolsPromiseFactory;
		private readonly IServerCommunicator _serverCommunicator;
		/// <summary>
		/// Maps each key to the promise created for it. Entries are removed only by the Clear in
		/// OnCommunicatorReadyChanged.
		/// </summary>
		private readonly Dictionary<TKey, IPromise<GetSymbolPromiseResult>> _promisesCache = new Dictionary<TKey, IPromise<GetSymbolPromiseResult>>();

		protected SymbolLoader(IServerCommunicator serverCommunicator, IGetSeveralSymbolsPromiseFactory getSeveralSymbolsPromiseFactory)
		{
			_serverCommunicator = serverCommunicator;
			_getSeveralSymbolsPromiseFactory = getSeveralSymbolsPromiseFactory;

			_serverCommunicator.IsReadyChanged += OnCommunicatorReadyChanged;
		}

		public IPromise<GetSeveralSymbolModelsPromiseResult> GetOrLoadSymbols(IEnumerable<TKey> keys)
		{
			// When the communicator is not ready, nothing is sent or cached, and the caller gets
			// an already completed failed result.
			if (!_serverCommunicator.IsReady)
			{
				return CreateFailedPromise();
			}

			// Materialized once because the keys are enumerated twice below; an array argument is
			// reused as is.
			var uniqueKeys = keys as TKey[] ?? keys.ToArray();
			// Cached promises must be collected before CreateAndCacheNewPromises runs. Otherwise
			// the keys that call adds to the cache would appear in both lists.
			var cachedPromises = GetCachedPromises(uniqueKeys);
			var newPromises = CreateAndCacheNewPromises(uniqueKeys);
			var promises = cachedPromises.Concat(newPromises).ToArray();
			return _getSeveralSymbolsPromiseFactory.CreateFromPromises(promises);
		}

		/// <summary>
		/// Always sends a fresh request with the caller's cancellation token. It neither checks
		/// readiness nor reads or fills the cache.
		/// </summary>
		public IPromise<GetSeveralSymbolModelsPromiseResult> LoadSymbols(IEnumerable<TKey> keys, CancellationToken cancellationToken)
		{
			var request = CreateRequestByKeys(keys);
			var requestPromise = _serverCommunicator.SendRequestAsPromise(request, cancellationToken);

			return _getSeveralSymbolsPromiseFactory.CreateFromRequestPromise(requestPromise);
		}

		private void OnCommunicatorReadyChanged()
		{
			_promisesCache.Clear();
		}

		private IEnumerable<IPromise<GetSymbolPromiseResult>> GetCachedPromises(IEnumerable<TKey> uniqueKeys)
		{
			return uniqueKeys
				.Where(key => _promisesCache.ContainsKey(key))
				.Select(key => _promisesCache[key])
				.ToList();
		}

		private IEnumerable<IPromise<GetSymbolPromiseResult>> CreateAndCacheNewPromises(IEnumerable<TKey> uniqueSymbolKeys)
		{
			var requestedSymbolKeys = GetSymbolKeysToRequest(uniqueSymbolKeys);
			var newPromises = new List<IPromise<GetSymbolPromiseResult>>();

			if (!requestedSymbolKeys.Any())
			{
				return newPromises;
			}
			
			var request = CreateRequestByKeys(requestedSymbolKeys);
			// One request covers all missing keys, and each per-key promise is derived from this
			// shared request promise.
			var requestPromise = _serverCommunicator.SendRequestAsPromise(request);

			foreach (var symbolKey in requestedSymbolKeys)
			{
				var getSymbolPromise = CreateGetSymbolPromise(symbolKey, requestPromise);
				// Except yields distinct keys that are not in the cache, so Add does not meet a
				// duplicate key here.
				_promisesCache.Add(symbolKey, getSymbolPromise);
				newPromises.Add(getSymbolPromise);
			}

			return newPromises;
		}

		private static IPromise<GetSeveralSymbolModelsPromiseResult> CreateFailedPromise()
		{
			var result = GetSeveralSymbolModelsPromiseResult.CreateFailed(null, "Server communicator is not ready");
			return Promise.WithResult(result);
		}

		private TKey[] GetSymbolKeysToRequest(IEnumerable<TKey> symbolKeys)
		{
			return symbolKeys.Except(_promisesCache.Keys).ToArray();
		}

		protected abstract object CreateRequestByKeys(IEnumerable<TKey> symbolNames);

		protected abstract IPromise<GetSymbolPromiseResult> CreateGetSymbolPromise(TKey symbolKey, IPromise<PromiseResultWithResponse> requestPromise);
	}
}
