/*
 * Tracks the symbol shown on the tablet full-screen chart and the item selected on it, and raises
 * SymbolChanged or SelectedItemChanged when either changes. Until a symbol is set, it listens to
 * IsLoadingChanged on the current watchlist repository. Once loading ends with items present, it
 * picks the symbol of the item with the lowest SortOrder and then removes the listener. Changing
 * the symbol clears the selection first, so SelectedItemChanged can fire before SymbolChanged.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Chart.Tablet
{
    public class TabletFullScreenChartContext : ITabletFullScreenChartContext, IDisposable
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;

        private IDomainObjectWithId _selectedItemEntity;

        private ISymbol _symbol;

        public TabletFullScreenChartContext(ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;

            _currentWatchlistSymbolRepository.IsLoadingChanged += TryInitializeSymbol;

            // This is called directly because the repository may already be loaded, and in that
            // case no IsLoadingChanged event would arrive.
            TryInitializeSymbol();
        }

        public ISymbol Symbol
        {
            get => _symbol;

            private set
            {
                // This compares references, so an equal but distinct symbol instance still counts
                // as a change and clears the selection.
                if (ReferenceEquals(_symbol, value))
                {
                    return;
                }

                _symbol = value;
                SelectedItem = null;
                SymbolChanged.Raise();
            }
        }

        public IDomainObjectWithId SelectedItem
        {
            get => _selectedItemEntity;

            private set
            {
                // This uses Equals rather than reference comparison, so assigning an equal domain
                // object does not raise SelectedItemChanged.
                if (Equals(_selectedItemEntity, value))
                {
                    return;
                }

                _selectedItemEntity = value;
                SelectedItemChanged.Raise();
            }
        }

        public void ChangeSymbol(ISymbol symbol)
        {
            Symbol = symbol;
        }

        public void SelectItem(ISymbol symbol, IDomainObjectWithId domainObject)
        {
            // Switching symbols goes through the Symbol setter, which clears the old selection;
            // the item is then selected against the new symbol.
            if (!ReferenceEquals(symbol, Symbol))
            {
                ChangeSymbol(symbol);
            }

            SelectedItem = domainObject;
        }

        public void UnselectItemsFor(ISymbol symbol)
        {
            // Nothing happens unless the given symbol is the current one, so clearing for an old
            // symbol cannot wipe the selection made for another.
            if (!ReferenceEquals(Symbol, symbol))
            {
                return;
            }

            SelectedItem = null;
        }

        public event Action SymbolChanged;
        public event Action SelectedItemChanged;

        private void TryInitializeSymbol()
        {
            // Once a symbol exists, whether chosen here or through ChangeSymbol, further loading
            // events are not needed.
            if (Symbol != null)
            {
                UnsubscribeFromCurrentWatchlistSymbolRepository();
                return;
            }

            if (_currentWatchlistSymbolRepository.IsLoading || _currentWatchlistSymbolRepository.Items.Count == 0)
            {
                return;
            }

            // Items with SortOrder 3, 1 and 2 yield the symbol of the item with 1. If that item
            // has no symbol model, the method returns and waits for the next loading change
            // instead of trying other items.
            ISymbol symbol = _currentWatchlistSymbolRepository.Items
                .MinBy(wrapper => wrapper.WatchlistSymbolItem.SortOrder)
                .WatchlistSymbolItem.TryGetSymbolModel();

            if (symbol == null)
            {
                return;
            }

            ChangeSymbol(symbol);
            UnsubscribeFromCurrentWatchlistSymbolRepository();
        }

        private void UnsubscribeFromCurrentWatchlistSymbolRepository()
        {
            _currentWatchlistSymbolRepository.IsLoadingChanged -= TryInitializeSymbol;
        }

        public void Dispose()
        {
            UnsubscribeFromCurrentWatchlistSymbolRepository();
        }
    }
}
