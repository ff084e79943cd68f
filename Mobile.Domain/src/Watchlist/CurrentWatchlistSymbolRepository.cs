/*
 * Keeps the observable Items collection in step with the current watchlist. It first fills Items
 * from cached mementos so something shows at once. After that, each change of watchlist, symbol
 * readiness or tutorial filter cancels any running update and starts a new one. Each update waits
 * for the symbol repository, passes names through the tutorial filter, loads symbol models and
 * drops disabled, archived and (when configured) crypto symbols; it then diffs Items by name,
 * clears the cache and rewrites every item's sort order. IsLoading brackets the update,
 * SymbolsOrderChanged follows it, and construction and disposal assert the main thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// Exported as the container's ICurrentWatchlistSymbolRepository; the instance owns every
    /// wrapper it puts in Items and disposes them in Dispose.
    /// </summary>
    [Export(typeof(ICurrentWatchlistSymbolRepository))]
    public class CurrentWatchlistSymbolRepository : ICurrentWatchlistSymbolRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CurrentWatchlistSymbolRepository));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IFilterWatchlistForTutorialService _filterWatchlistForTutorialService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IEagerValueSource<bool> _shouldFilterWatchlistForTutorialValueSource;
        private readonly ISymbolRepository _symbolRepository;
        private readonly IWatchlistSymbolsCacheRepository _watchListCacheRepository;
        private readonly IWatchlistSymbolWrapperFactory _watchListSymbolFactory;
        private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;
        /// <summary>
        /// Starts true, so consumers see a loading state until the first server update finishes,
        /// even though cached items are already in Items.
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Token of the latest update run; it is null until the first run starts, and the previous
        /// run is cancelled before this is replaced.
        /// </summary>
        private IPrivateCancellationToken _initializationTokenSource;

        public CurrentWatchlistSymbolRepository(IBuildConfiguration buildConfiguration,
            IWatchlistSymbolsCacheRepository watchListCacheRepository,
            ICurrentWatchlistRepository currentWatchlistRepository,
            ISymbolRepository symbolRepository,
            IWatchlistSymbolWrapperFactory watchListSymbolFactory,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            IWatchlistSymbolsCacheService watchlistSymbolsCacheService,
            IFilterWatchlistForTutorialService filterWatchlistForTutorialService,
            IShouldFilterWatchlistForTutorialValueSource shouldFilterWatchlistForTutorialValueSource,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            // Construction must happen on the main thread, as must Dispose.
            ThreadAssert.IsMain();

            _buildConfiguration = buildConfiguration;
            _currentWatchlistRepository = currentWatchlistRepository;
            _watchListCacheRepository = watchListCacheRepository;
            _symbolRepository = symbolRepository;
            _watchListSymbolFactory = watchListSymbolFactory;
            _watchlistSymbolsCacheService = watchlistSymbolsCacheService;
            _filterWatchlistForTutorialService = filterWatchlistForTutorialService;
            // AsEager wraps the injected source; this class keeps the wrapper and disposes it in
            // Dispose.
            _shouldFilterWatchlistForTutorialValueSource = shouldFilterWatchlistForTutorialValueSource.AsEager();
            _privateCancellationTokenFactory = privateCancellationTokenFactory;

            Items = repositoryItemsCollectionFactory.Create<IWatchlistSymbolWrapper>();

            // A change of current watchlist, symbol readiness, sort order or symbol list restarts
            // the whole update; Dispose removes these same four subscriptions.
            _currentWatchlistRepository.CurrentChanged += InitializeAsync;
            _symbolRepository.IsReadyChanged += InitializeAsync;
            _currentWatchlistRepository.SortOrderChanged += InitializeAsync;
            _currentWatchlistRepository.SymbolsChanged += InitializeAsync;

            _shouldFilterWatchlistForTutorialValueSource.Invalidated += OnShouldFilterWatchlistForTutorialValueSourceInvalidated;

            // Cached items go in before the first update starts, so UpdateItems later diffs
            // against them and keeps those whose names come back instead of recreating them.
            SetupCachedSymbols();
            InitializeAsync();
        }

        public IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }

        public bool IsLoading
        {
            get => _isLoading;
            // Raises IsLoadingChanged on every set, even when the value does not change.
            private set
            {
                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;
        public event Action SymbolsOrderChanged;

        private void OnShouldFilterWatchlistForTutorialValueSourceInvalidated()
        {
            InitializeAsync();
        }

        /// <summary>
        /// Event-handler entry point, hence async void. Cancelling first tells an update still
        /// awaiting data to stop before the next run gets its own token.
        /// </summary>
        private async void InitializeAsync()
        {
            CancelInitialization();

            _initializationTokenSource = _privateCancellationTokenFactory.Create();

            await UpdateSymbolsAsync(_initializationTokenSource.PublicToken).HandleCancellation();
        }

        private void SetupCachedSymbols()
        {
            // Turns each cached memento into a wrapper through the same factory used for server
            // symbols; the Select index is ignored.
            var cachedSymbolsToApply = _watchListCacheRepository.Items
                .Select((item, _) => CreateWatchlistSymbolFromMemento(item))
                .ToArray();

            Items.AddRange(cachedSymbolsToApply);

            _logger.Info($"Cached symbols applied: {string.Join(",", cachedSymbolsToApply.Select(symbol => symbol.WatchlistSymbolItem.Name))}.");
        }

        private async Task UpdateSymbolsAsync(IPublicCancellationToken cancellationToken)
        {
            IsLoading = true;

            // Nothing is requested until the symbol repository is ready, and IsReadyChanged
            // restarts this method anyway.
            await _symbolRepository.ReadyAsync(cancellationToken);

            var currentWatchList = _currentWatchlistRepository.Current.NotNull();
            // Names from the current watchlist pass through the tutorial filter before lookup, so
            // only the filtered names are requested.
            var filteredSymbols = await _filterWatchlistForTutorialService.Filter(currentWatchList.Symbols, cancellationToken);
            
            _logger.Info($"requesting symbols: {string.Join(", ", filteredSymbols)}. CurrentWatchList: {currentWatchList.Name}");

            var symbolsResult = await _symbolRepository.GetSeveralSymbolModelsByNames(filteredSymbols, cancellationToken);

            // Only enabled, non-archived models survive, and their order here is what
            // UpdateSortOrder turns into indexes.
            var result = symbolsResult
                .SymbolModels
                .Where(s => s.IsEnabled && !s.IsArchived)
                .ToArray();

            // When the build disables crypto, a pair is dropped if either side is crypto; for
            // example, a crypto base with a non-crypto quote is removed.
            if (_buildConfiguration.IsCryptoInWatchlistDisabled)
                result = result.Where(x => x.BaseAsset.AssetType != AssetType.Crypto && x.QuoteAsset.AssetType != AssetType.Crypto).ToArray();

            UpdateItems(result);

            _logger.Info($"symbols updated: {string.Join(", ", result.Select(symbol => symbol.Name))}. CurrentWatchList: {currentWatchList.Name}");

            IsLoading = false;
            
            SymbolsOrderChanged.Raise();
        }

        private void UpdateItems(ISymbol[] symbols)
        {
            // Both sets are computed by Name before any change: for example, Items {A, B} and
            // symbols [B, C] give A to delete and C to add, while B keeps its existing wrapper.
            var itemsToDelete = Items.Where(i => symbols.All(symbol => i.WatchlistSymbolItem.Name != symbol.Name)).ToArray();
            var itemsToApply = symbols.Where(s => Items.All(symbol => s.Name != symbol.WatchlistSymbolItem.Name)).ToArray();

            DeleteItems(itemsToDelete);
            AddItems(itemsToApply);
            // The cache repository is cleared only after AddItems has taken mementos from it for
            // the new symbols.
            _watchListCacheRepository.Clear();
            UpdateSortOrder(symbols);
            
            // The logged count is removed plus added items, not the size of Items.
            _logger.Info($"Server symbols applied. Count: {itemsToDelete.Count() + itemsToApply.Count()}");
        }

        private void UpdateSortOrder(ISymbol[] symbols)
        {
            foreach (var item in Items)
            {
                // After the diff, every item's name appears in symbols, so its position there
                // becomes the sort order; with symbols [B, C], B gets 0 and C gets 1, and the
                // cache service receives the same value.
                var newSortOrder = symbols.IndexOf(s => s.Name == item.WatchlistSymbolItem.Name);

                item.WatchlistSymbolItem.SortOrder = newSortOrder;
                _watchlistSymbolsCacheService.UpdateSortOrder(item.WatchlistSymbolItem, newSortOrder);
            }
        }

        private void AddItems(System.Collections.Generic.IEnumerable<ISymbol> symbols)
        {
            var symbolsToAdd = symbols.Select(CreateWatchlistSymbolFromSymbolModel).ToArray();
            Items.AddRange(symbolsToAdd);
        }

        private void DeleteItems(System.Collections.Generic.IEnumerable<IWatchlistSymbolWrapper> symbols)
        {
            // The wrappers are removed from Items first and then disposed, since this class owns
            // them.
            var symbolsToRemove = symbols.ToArray();
            Items.RemoveRange(symbolsToRemove);
            symbolsToRemove.DisposeAll();
        }

        private IWatchlistSymbolWrapper CreateWatchlistSymbolFromSymbolModel(ISymbol symbolModel)
        {
            // A new wrapper is built from the memento that the cache repository returns for the
            // model.
            var memento = _watchListCacheRepository.GetMemento(symbolModel);
            return _watchListSymbolFactory.Create(memento);
        }

        private IWatchlistSymbolWrapper CreateWatchlistSymbolFromMemento(WatchlistSymbolMemento memento)
        {
            return _watchListSymbolFactory.Create(memento);
        }

        /// <summary>
        /// Does nothing before the first run; otherwise it cancels the current token, which stays
        /// assigned until InitializeAsync replaces it.
        /// </summary>
        private void CancelInitialization()
        {
            if (_initializationTokenSource == null)
                return;

            _logger.Info("CancelInitialization");

            _initializationTokenSource.Cancel();
        }

        /// <summary>
        /// Undoes every subscription made in the constructor and cancels any running update, then
        /// disposes the owned value source and every wrapper in Items.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            _currentWatchlistRepository.CurrentChanged -= InitializeAsync;
            _symbolRepository.IsReadyChanged -= InitializeAsync;
            _currentWatchlistRepository.SortOrderChanged -= InitializeAsync;
            _currentWatchlistRepository.SymbolsChanged -= InitializeAsync;

            _shouldFilterWatchlistForTutorialValueSource.Invalidated -= OnShouldFilterWatchlistForTutorialValueSourceInvalidated;

            CancelInitialization();
            _shouldFilterWatchlistForTutorialValueSource.Dispose();
            Items.DisposeAll();
        }
    }
}
