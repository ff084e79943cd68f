/*
 * Drives the symbol picker of the close-filtered-positions screen. It owns a set of selected
 * symbol ids that starts with every symbol, a text filter over the symbols, and one selectable row
 * for each symbol that passes the text filter; the rows share the id set. Whenever the set
 * changes, a copy is written into the positions filter and the select-all flag is recomputed. A
 * change to the search text replaces the selection with the ids currently in the filtered list.
 * UpdatePositionsCount lets the owner feed per-symbol counts into the rows.
 */
using System;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(ISymbolSearchViewModel))]
    public class SymbolSearchViewModel : ViewModel, ISymbolSearchViewModel, Mobile.Domain.Repositories.Collections.IRepositoryItemsChangedEventListener
    {
        private readonly IMobileThreadSafeField<bool> _allSymbolsSelectedField;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IFilteredRepositoryItemsCollection<ISymbol> _filteredSymbolModels;
        private readonly IPositionsFilter _positionsFilter;
        private readonly IViewModelCollection<ISelectableSymbolViewModel> _selectableSymbolViewModels;
        /// <summary>
        /// Shared by reference with every row and tied to ThreadKind.UI. It is seeded with all
        /// symbol ids, so every symbol starts selected.
        /// </summary>
        private readonly RepositoryItemsCollection<long> _selectedSymbolModelIds;
        private readonly ISymbolModelFilter _symbolModelFilter;
        private readonly IDisposableRepositoryItems<ISymbol> _symbolModels;
        private readonly IMobileThreadSafeField<string> _symbolSearchTextField;

        public SymbolSearchViewModel(IDisposableRepositoryItems<ISymbol> symbolModels, IPositionsFilter positionsFilter, 
            IFactory<ISymbolModelFilter> symbolModelFilterFactory, 
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, 
            IViewModelCollectionFactory viewModelCollectionFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IFactory<ISymbol, IRepositoryItemsCollection<long>, ISelectableSymbolViewModel> 
                selectableSymbolViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _symbolModelFilter = symbolModelFilterFactory.Create();
            _symbolModels = symbolModels;
            _positionsFilter = positionsFilter;
            
            _filteredSymbolModels = filteredRepositoryItemsCollectionFactory.Create(_symbolModels, _symbolModelFilter);
            
            _selectedSymbolModelIds = new RepositoryItemsCollection<long>(_symbolModels.Select(model => model.Id), 
                ThreadKind.UI);

            // Rows follow the filtered list, so a symbol hidden by the search text has no row even
            // while its id may still be selected.
            _selectableSymbolViewModels = viewModelCollectionFactory.Create(_filteredSymbolModels,
                symbol => selectableSymbolViewModelFactory.Create(symbol, _selectedSymbolModelIds));
            SelectableSymbolsList = _selectableSymbolViewModels.AsUIThreadCollection();

            _symbolSearchTextField = MobileThreadSafeFields.CreateMutable<string>(this, OnSymbolSearchText);
            // Starts true when there is any symbol, matching the all-ids seed above; an empty
            // symbol list starts false.
            _allSymbolsSelectedField = MobileThreadSafeFields.CreateMutable(this, _symbolModels.Any());

            ClearSymbolSearchTextCommand = mobileRelayCommandFactory.Create(() => SymbolSearchText = null);

            // Select-all can only run while the search shows at least one symbol.
            ToggleAreAllSymbolsSelectedCommand = mobileRelayCommandFactory.Create(ToggleAreAllSymbolsSelected,
                () => _filteredSymbolModels.Any());

            // Each change to the search text goes through this handler and resets the selection to
            // the filtered symbols.
            _symbolModelFilter.Changed += OnSymbolModelFilterChanged;
            _selectedSymbolModelIds.ChangedEvent.AddListener(this);
        }

        public void OnCollectionChanged()
        {
            // A new list each time, so PositionsFilter's reference check always sees a change and
            // raises Changed.
            _positionsFilter.SelectedSymbolModelIds = _selectedSymbolModelIds.ToList();
            UpdateAreAllSymbolsSelectedState();
        }

        public string SymbolSearchText
        {
            get => _symbolSearchTextField.Get();
            set => _symbolSearchTextField.Set(value);
        }

        public bool AreAllSymbolsSelected
        {
            get => _allSymbolsSelectedField.Get();
            private set => _allSymbolsSelectedField.Set(value);
        }

        public string FindSymbolHint => _brokerSpecificStringsProvider.FindSymbolHint;

        public IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList { get; }

        public IMobileCommand ClearSymbolSearchTextCommand { get; }

        public IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }

        public void UpdatePositionsCount(IRepositoryItems<IPosition> filteredPositions)
        {
            // Example: with positions in symbols 4, 4 and 7, row 4 gets 2, row 7 gets 1 and every
            // other row gets 0. Each row scans all positions, so the cost grows with rows times
            // positions.
            _selectableSymbolViewModels.ForEach(vm => vm.SetPositionsCount(filteredPositions.Count(position => 
                position.Symbol.Id == vm.SymbolModelId)));
        }

        private void OnSymbolSearchText(string value)
        {
            _symbolModelFilter.Text = value;
            // Only a null text recomputes the flag directly. When the text actually changes, the
            // filter's Changed event rewrites the selection, and the collection listener then
            // recomputes the flag.
            if (value == null)
            {
                UpdateAreAllSymbolsSelectedState();
            }
        }

        private void ToggleAreAllSymbolsSelected()
        {
            // The flag is flipped first and then chooses the action. True selects every symbol in
            // the filtered list; false clears the whole selection, including symbols hidden by the
            // search.
            AreAllSymbolsSelected = !AreAllSymbolsSelected;
            if (AreAllSymbolsSelected)
            {
                CheckAllFilteredSymbols();
            }
            else
            {
                UncheckAllSymbols();
            }
        }

        private void UncheckAllSymbols()
        {
            _selectedSymbolModelIds.Clear();
        }

        private void CheckAllFilteredSymbols()
        {
            // Clearing first drops ids of symbols the search now hides, so the selection ends up
            // equal to the filtered list.
            UncheckAllSymbols();
            _selectedSymbolModelIds.AddRange(_filteredSymbolModels.Select(model => model.Id));
        }

        private void OnSymbolModelFilterChanged()
        {
            CheckAllFilteredSymbols();
        }

        private void UpdateAreAllSymbolsSelectedState()
        {
            var filteredSymbolModelIds = _filteredSymbolModels.Select(model => model.Id).ToList();
            // True only when the selection holds the same ids as the filtered list, and always
            // false when that list is empty. Example: filtered {1, 2} with selected {1, 2, 3}
            // gives false.
            AreAllSymbolsSelected = filteredSymbolModelIds.Any() &&
                                    filteredSymbolModelIds.AreEquivalent(_selectedSymbolModelIds);
            // Whether select-all can run depends on the filtered list, so its can-execute state is
            // refreshed together with the flag.
            ToggleAreAllSymbolsSelectedCommand.RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            // Listeners are detached before the collections they watch are disposed.
            _symbolModelFilter.Changed -= OnSymbolModelFilterChanged;
            _selectedSymbolModelIds.ChangedEvent.RemoveListener(this);
            // The symbol collection passed to the constructor is disposed here, so this view model
            // takes ownership of it.
            _symbolModels.Dispose();
            _filteredSymbolModels.Dispose();
            SelectableSymbolsList.Dispose();
            _symbolSearchTextField.Dispose();
            _allSymbolsSelectedField.Dispose();
            ClearSymbolSearchTextCommand.Dispose();
            ToggleAreAllSymbolsSelectedCommand.Dispose();
        }
    }
}
