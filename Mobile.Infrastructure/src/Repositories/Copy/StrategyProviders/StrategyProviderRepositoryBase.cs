/*
 * Shared base for repositories that page strategy providers from the server into an observable
 * keyed collection, while a separate cache holds one instance per provider id. Derived classes
 * supply each page through LoadStrategyProviders and may react through the prepare, completion and
 * stopped hooks. Every load is linked to a session token: when the loader reports NotReady the
 * session is cancelled so pending loads are discarded, and when it reports Ready a new session
 * starts, the collection is cleared and the first page is loaded. Public load methods assert the
 * main thread.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.TryResult;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public abstract class StrategyProviderRepositoryBase : ReadyStatusWrapper, IStrategyProviderRepositoryBase
    {
        private readonly IStrategyProviderLoader _strategyProviderLoader;
        private readonly IStrategyProvidersCache _strategyProvidersCache;
        /// <summary>
        /// Keyed by provider Id; items placed here are the cache's instances, so in-place updates
        /// applied by the cache show through StrategyProviders.
        /// </summary>
        private readonly RepositoryItemsDictionary<long, IStrategyProvider> _strategyProvidersMap;
        private readonly IStrategyProviderStateEventsObserver _strategyProviderStateEventsObserver;

        private bool _isLoading;
        /// <summary>
        /// Kept apart from the source, which FailAllRequests sets to null; this field holds the
        /// token of the ended session until RecreateSessionCancellationTokenSource replaces it.
        /// </summary>
        private CancellationToken _sessionCancellationToken;
        private CancellationTokenSource _sessionCancellationTokenSource;

        protected StrategyProviderRepositoryBase(IStrategyProviderLoader strategyProviderLoader,
            IStrategyProvidersCache strategyProvidersCache,
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver)
            : base(strategyProviderLoader)
        {
            _strategyProviderLoader = strategyProviderLoader;
            _strategyProvidersCache = strategyProvidersCache;
            _strategyProviderStateEventsObserver = strategyProviderStateEventsObserver;

            // The key selector lets Add, RemoveByKey and ContainsKey all work from provider Id
            // without the key being passed separately.
            _strategyProvidersMap = new RepositoryItemsDictionary<long, IStrategyProvider>(p => p.Id);

            _sessionCancellationTokenSource = new CancellationTokenSource();
            _sessionCancellationToken = _sessionCancellationTokenSource.Token;

            // These subscriptions drive the whole session lifecycle and are removed in Dispose.
            _strategyProviderLoader.Ready += OnStrategyProviderLoaderReady;
            _strategyProviderLoader.NotReady += OnStrategyProviderLoaderNotReady;
            _strategyProviderStateEventsObserver.Updated += OnStrategyProviderUpdated;
        }

        public IRepositoryItems<IStrategyProvider> StrategyProviders => _strategyProvidersMap;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                // The event is raised on every assignment, even when the value does not change.
                IsLoadingChanged.Raise();
            }
        }

        public async Task<IStrategyProvider> TryGetAsync(long id)
        {
            // Uses only the session token, so a session change cancels the call but the caller
            // cannot; a failure and a provider that does not exist both come back as null.
            var result = await GetStrategyProviderOrNullAsync(id, _sessionCancellationToken);
            return result.IsSuccess ? result.Value : null;
        }

        /// <summary>
        /// Three outcomes: Fail when the loader is not ready, the load is cancelled or it fails;
        /// success with null when the load succeeded without a provider; success with a provider
        /// from the cache or the loader. A cache hit makes no server call and does not touch
        /// StrategyProviders.
        /// </summary>
        public async Task<TryResult<IStrategyProvider>> GetStrategyProviderOrNullAsync(long strategyProviderId, CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            if (!_strategyProviderLoader.IsReady)
            {
                return TryResult.Fail<IStrategyProvider>();
            }

            IStrategyProvider strategyProvider = _strategyProvidersCache.Get(strategyProviderId);
            if (strategyProvider != null)
            {
                return TryResult.From(strategyProvider);
            }

            using (var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(_sessionCancellationToken, cancellationToken))
            {
                var token = tokenSource.Token;
                // The null-conditional check below covers a null result as well as an unsuccessful
                // one.
                var result = await _strategyProviderLoader.LoadAsync(strategyProviderId, token).HandleCancellation();

                // Checking the linked token after the await discards a result that arrived after
                // the session changed or the caller cancelled.
                if (token.IsCancellationRequested || result?.IsSuccess != true)
                {
                    return TryResult.Fail<IStrategyProvider>();
                }

                IStrategyProvider provider = result.Value;
                if (provider == null)
                {
                    return TryResult.From<IStrategyProvider>(null);
                }

                // AddIfNew keeps whichever instance is already cached, so if this id was cached
                // during the await, the instance returned here is not the cached one.
                _strategyProvidersCache.AddIfNew(provider);

                return TryResult.From(provider);
            }
        }

        public async Task<bool> LoadMoreAsync(CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            if (!_strategyProviderLoader.IsReady)
            {
                return false;
            }

            using (var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(_sessionCancellationToken,
                cancellationToken))
            {
                // Set before the await and cleared on both the failure and success paths below.
                IsLoading = true;
                var token = tokenSource.Token;
                var result = await LoadStrategyProviders(token);

                // Cancelled or failed loads leave the map unchanged, so nothing from an ended
                // session is merged.
                if (token.IsCancellationRequested || result == null || !result.IsSuccess)
                {
                    IsLoading = false;
                    return false;
                }

                var loadedStrategyProviders = result.Value;

                var loadedNewStrategyProviders = new List<IStrategyProvider>();
                foreach (var loadedStrategyProvider in loadedStrategyProviders)
                {
                    // Merging through the cache keeps one object per id: a new provider becomes
                    // the cached instance, and for a known one the fresh data is copied into the
                    // existing instance, so references held elsewhere stay current.
                    IStrategyProvider cachedStrategyProvider = _strategyProvidersCache.Get(loadedStrategyProvider.Id);
                    if (cachedStrategyProvider == null)
                    {
                        _strategyProvidersCache.AddIfNew(loadedStrategyProvider);
                        cachedStrategyProvider = loadedStrategyProvider;
                    }
                    else
                    {
                        cachedStrategyProvider.Update(loadedStrategyProvider);
                    }

                    // Runs for every loaded provider, including ones already in the map, so
                    // overrides must tolerate repeated calls for the same provider.
                    PrepareStrategyProvider(cachedStrategyProvider);
                    // Checked against the map as it stood before this page, so providers already
                    // listed are updated in place and not added again.
                    if (!_strategyProvidersMap.ContainsKey(loadedStrategyProvider.Id))
                    {
                        loadedNewStrategyProviders.Add(cachedStrategyProvider);
                    }
                }

                _strategyProvidersMap.AddRange(loadedNewStrategyProviders);

                // The count is the page size as loaded, including providers already present, not
                // the number newly added.
                OnLoadMoreAsyncCompleted(loadedStrategyProviders.Count);

                IsLoading = false;

                return true;
            }
        }

        public event Action IsLoadingChanged;

        protected abstract Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken token);

        protected void RemoveStrategyProviderById(long id)
        {
            _strategyProvidersMap.RemoveByKey(id);
        }

        protected void AddStrategyProvider(IStrategyProvider strategyProvider)
        {
            _strategyProvidersMap.Add(strategyProvider);
        }

        protected virtual void PrepareStrategyProvider(IStrategyProvider provider)
        {
        }

        protected virtual void OnLoadMoreAsyncCompleted(int loadedStrategyProvidersCount)
        {
        }

        private void OnStrategyProviderUpdated(IStrategyProvider strategyProvider)
        {
            // Only a status of Inactive reaches the stopped hook; the other known statuses are
            // ignored here.
            switch (strategyProvider.Status)
            {
                case StrategyProviderStatus.Inactive:
                    {
                        OnStrategyProviderStopped(strategyProvider);
                    }
                    break;
                case StrategyProviderStatus.Active:
                case StrategyProviderStatus.Deactivating:
                case StrategyProviderStatus.Deleted:
                    break;
                default:
                    // A status outside the four handled values throws from inside the observer's
                    // Updated event.
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual void OnStrategyProviderStopped(IStrategyProvider strategyProvider)
        {
        }

        protected void DeleteStrategyProviderFromCollection(long deletedStrategyProviderId)
        {
            _strategyProvidersMap.RemoveByKey(deletedStrategyProviderId);
        }

        private void OnStrategyProviderLoaderNotReady()
        {
            FailAllRequests();
        }

        protected virtual async void OnStrategyProviderLoaderReady()
        {
            await RefreshStrategyProvidersCollection();
        }

        protected async Task<bool> RefreshStrategyProvidersCollection()
        {
            // Order matters: cancel the old session so its pending loads are discarded, start a
            // new one so the next load is not linked to the ended session, clear the map, then
            // load the first page with no caller token.
            FailAllRequests();

            RecreateSessionCancellationTokenSource();

            _strategyProvidersMap.Clear();
            return await LoadMoreAsync(CancellationToken.None);
        }

        private void RecreateSessionCancellationTokenSource()
        {
            _sessionCancellationTokenSource = new CancellationTokenSource();
            _sessionCancellationToken = _sessionCancellationTokenSource.Token;
        }

        private void FailAllRequests()
        {
            // Null-conditional because a later call, such as Dispose after NotReady, finds the
            // source already set to null.
            _sessionCancellationTokenSource?.CancelAndDispose();
            _sessionCancellationTokenSource = null;
        }

        public override void Dispose()
        {
            _strategyProviderLoader.Ready -= OnStrategyProviderLoaderReady;
            _strategyProviderLoader.NotReady -= OnStrategyProviderLoaderNotReady;
            _strategyProviderStateEventsObserver.Updated -= OnStrategyProviderUpdated;
            // Cancelling after unsubscribing means pending loads are discarded and no Ready event
            // can start another session.
            FailAllRequests();

            base.Dispose();
        }
    }
}
