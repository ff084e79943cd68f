/*
 * Lists the rows of the current watchlist as a sorted collection over the repository's items,
 * exposed through a UI-thread wrapper. Rows are created by the injected factory and kept in
 * ascending SortOrder. Because a reorder changes SortOrder values on existing items without adding
 * or removing any, the repository's order event has to trigger an explicit re-sort. The loading
 * flag is mirrored through a calculated field that is refreshed by the repository's loading event.
 */
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The rows of the current watchlist in the user's order (SortOrder); a reorder in the
    /// repository sorts the rows again.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IWatchlistSymbolListViewModel))]
    public sealed class WatchlistSymbolListViewModel : ViewModel, IWatchlistSymbolListViewModel
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ISortedViewModelCollection<IWatchlistSymbolViewModelBase> _sortedItems;
        private readonly ICalculatedField<bool> _isLoadingField;

        public WatchlistSymbolListViewModel(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IWatchlistSymbolViewModelFactory watchlistSymbolViewModelFactory)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;

            _sortedItems = viewModelCollectionFactory.CreateSorted<IWatchlistSymbolWrapper, IWatchlistSymbolViewModelBase>(
                currentWatchlistSymbolRepository.Items,
                watchlistSymbolViewModelFactory.Create,
                new ItemsRelayComparer<IWatchlistSymbolViewModelBase>((first, second) => first.SortOrder.CompareTo(second.SortOrder)));
            Items = _sortedItems.AsUIThreadCollection();

            _isLoadingField = this.CreateCalculatedField(nameof(IsLoading), () => _currentWatchlistSymbolRepository.IsLoading);

            _currentWatchlistSymbolRepository.SymbolsOrderChanged += OnSymbolsOrderChanged;
            _currentWatchlistSymbolRepository.IsLoadingChanged += OnIsLoadingChanged;
        }

        public UIThreadCollection<IWatchlistSymbolViewModelBase> Items { get; }

        public bool IsLoading => _isLoadingField.Value;

        private void OnSymbolsOrderChanged()
        {
            // Sorts the rows already present again; no rows are recreated.
            _sortedItems.Sort();
        }

        private void OnIsLoadingChanged()
        {
            // Re-reads the repository's flag for the field created under IsLoading's name, so
            // bindings read the new value through IsLoading.
            _isLoadingField.Refresh();
        }

        public void Dispose()
        {
            _currentWatchlistSymbolRepository.SymbolsOrderChanged -= OnSymbolsOrderChanged;
            _currentWatchlistSymbolRepository.IsLoadingChanged -= OnIsLoadingChanged;
            // The UI-thread wrapper is disposed before the sorted collection it wraps.
            Items.Dispose();
            _sortedItems.Dispose();
        }
    }
}
