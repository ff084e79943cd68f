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
        private readonly IFavoriteStrategyProviderLoader _strategyProviderLoader;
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
            _strategyProviderMarkedFavoriteEventsObserver = strategyProviderMarkedFavoriteEventsObserver;
            // Marking and unmarking change the local collection directly, so the list follows the
            // user's choices without another server request.
            _strategyProviderMarkedFavoriteEventsObserver.Marked += OnStrategyMarkedFavorite;
            _strategyProviderMarkedFavoriteEventsObserver.Unmarked += OnStrategyUnmarkedFavorite;

            // The constructor cannot await, so the first load runs fire-and-forget. Any failure is
            // not surfaced here.
            RefreshStrategyProvidersCollection()
                .IgnoreResult();
        }

        private void OnStrategyMarkedFavorite(IStrategyProvider strategyProvider)
        {
            AddStrategyProvider(strategyProvider);
        }

        private void OnStrategyUnmarkedFavorite(IStrategyProvider strategyProvider)
        {
            // Removal goes by Id, so the instance raised by the event need not be the one held in
            // the collection.
            RemoveStrategyProviderById(strategyProvider.Id);
        }

        protected override void PrepareStrategyProvider(IStrategyProvider provider)
        {
            base.PrepareStrategyProvider(provider);

            // Every provider in this collection is a favourite by definition. The flag is set
            // after base preparation, so it is the last value written here.
            provider.IsFavorite = true;
        }

        /// <summary>
        /// No paging here: favourites come from one request that takes only the cancellation token.
        /// </summary>
        protected override Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(CancellationToken cancellationToken)
        {
            return _strategyProviderLoader
                .LoadFavoritesAsync(cancellationToken)
                .HandleCancellation();
        }

        public override void Dispose()
        {
            _strategyProviderMarkedFavoriteEventsObserver.Marked -= OnStrategyMarkedFavorite;
            _strategyProviderMarkedFavoriteEventsObserver.Unmarked -= OnStrategyUnmarkedFavorite;

            base.Dispose();
        }
    }
}
