/*
 * Keeps the list of strategy providers the user has marked as favourite. At construction it starts
 * a background load through the favourite loader. After that it follows mark and unmark events and
 * edits the list locally. Providers are read from the shared IStrategyProvidersCache, so the
 * favourite list and the other lists hold the same provider objects. Every provider added here
 * goes through PrepareStrategyProvider, which sets IsFavorite to true.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.TryResult;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IFavoriteStrategyProviderRepository))]
    public sealed class FavoriteStrategyProviderRepository : StrategyProviderRepositoryBase, IFavoriteStrategyProviderRepository
    {
        /// <summary>
        /// The same object the base class receives, kept here typed as the favourite loader so
        /// LoadFavoritesAsync can be called on it.
        /// </summary>
        private readonly IFavoriteStrategyProviderLoader _strategyProviderLoader;
        private readonly IStrategyProvidersCache _strategyProvidersCache;
        private readonly IStrategyProviderMarkedFavoriteEventsObserver _strategyProviderMarkedFavoriteEventsObserver;

        public FavoriteStrategyProviderRepository(
            IFavoriteStrategyProviderLoader strategyProviderLoader,
            IStrategyProvidersCache strategyProvidersCache,
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver,
            IStrategyProviderMarkedFavoriteEventsObserver strategyProviderMarkedFavoriteEventsObserver
        )
            : base(strategyProviderLoader, strategyProvidersCache, strategyProviderStateEventsObserver)
        {
            _strategyProviderLoader = strategyProviderLoader;
            _strategyProvidersCache = strategyProvidersCache;
            _strategyProviderMarkedFavoriteEventsObserver = strategyProviderMarkedFavoriteEventsObserver;
            // Marking and unmarking change the local collection and the shared provider's favourite
            // state directly, so the lists follow the user's choices without another server request.
            _strategyProviderMarkedFavoriteEventsObserver.Marked += OnStrategyMarkedFavorite;
            _strategyProviderMarkedFavoriteEventsObserver.Unmarked += OnStrategyUnmarkedFavorite;

            // The first load is fire-and-forget: IgnoreResult discards the task, and the
            // constructor returns before any favourites have arrived.
            RefreshStrategyProvidersCollection()
                .IgnoreResult();
        }

        /// <summary>
        /// The shared instance of the provider (the one the other lists show) is marked and listed.
        /// </summary>
        private void OnStrategyMarkedFavorite(IStrategyProvider strategyProvider)
        {
            // AddIfNew followed by Get means an instance already in the cache is reused, not the
            // event's argument, so all lists that show this provider see it marked.
            _strategyProvidersCache.AddIfNew(strategyProvider);
            var provider = _strategyProvidersCache.Get(strategyProvider.Id);
            // PrepareStrategyProvider runs before AddStrategyProvider, so the provider already has
            // IsFavorite set when it appears in the collection.
            PrepareStrategyProvider(provider);
            AddStrategyProvider(provider);
        }

        private void OnStrategyUnmarkedFavorite(IStrategyProvider strategyProvider)
        {
            var provider = _strategyProvidersCache.Get(strategyProvider.Id);
            // The cache may no longer hold the provider; in that case no flag is reset, but the
            // entry is still removed from this list by id.
            if (provider != null)
                provider.IsFavorite = false;
            RemoveStrategyProviderById(strategyProvider.Id);
        }

        protected override void PrepareStrategyProvider(IStrategyProvider provider)
        {
            base.PrepareStrategyProvider(provider);

            // Runs after the base preparation, so the favourite flag is applied last and cannot be
            // overwritten by that step.
            provider.IsFavorite = true;
        }

        protected override Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken cancellationToken)
        {
            // The whole favourite set is requested in one call, with no offset or page size.
            // HandleCancellation passes the token's cancellation through to the task.
            return _strategyProviderLoader
                .LoadFavoritesAsync(cancellationToken)
                .HandleCancellation();
        }

        public override void Dispose()
        {
            // Both event handlers are removed before the base cleanup, so no late mark or unmark
            // event reaches a disposed list.
            _strategyProviderMarkedFavoriteEventsObserver.Marked -= OnStrategyMarkedFavorite;
            _strategyProviderMarkedFavoriteEventsObserver.Unmarked -= OnStrategyUnmarkedFavorite;

            base.Dispose();
        }
    }
}
