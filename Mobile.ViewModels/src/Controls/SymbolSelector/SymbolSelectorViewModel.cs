/*
 * Shows the symbol list for a picker and keeps the selection in sync with a symbol context in both
 * directions. Items are rebuilt whenever the value source is invalidated: loaded symbols sorted by
 * SortingName, followed by unavailable placeholders for failed names, with the previous items
 * disposed on replacement. Picking an item applies its symbol to the context and raises
 * SelectedSymbolChanged, while a context change reselects the matching item and sets every item's
 * checked flag.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.PickerPage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    public class SymbolSelectorViewModel : ViewModel, ISymbolSelectorViewModel
    {
        private readonly IMobileThreadSafeField<ISymbolSelectorItemViewModel?> _selectedSymbol;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolSelectorSymbolsValueSource _symbolsValueSource;
        /// <summary>
        /// Starts as an empty list so the first Symbols assignment has something to dispose.
        /// </summary>
        private IList<ISymbolSelectorItemViewModel> _symbols = new List<ISymbolSelectorItemViewModel>();
        private readonly ISymbolSelectorItemViewModelFactory _viewModelFactory;
        private bool _isDisposed;

        public SymbolSelectorViewModel(ISymbolSelectorItemViewModelFactory viewModelFactory,
            ISymbolContext symbolContext, IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IFactory<ISymbolContext, ISymbolSelectorSymbolsValueSource> symbolSelectorSymbolsValueSourceFactory)
        {
            _symbolContext = symbolContext;
            _viewModelFactory = viewModelFactory;

            _symbolsValueSource = symbolSelectorSymbolsValueSourceFactory.Create(_symbolContext);
            // Every selection change runs OnSelectedSymbolChanged, which writes the chosen symbol
            // into the context.
            _selectedSymbol = MobileThreadSafeFields.CreateMutable<ISymbolSelectorItemViewModel?>(this, OnSelectedSymbolChanged);

            // The picker gets its title, items and current selection lazily, and its result
            // becomes SelectedSymbol.
            SelectSymbolCommand = pickerNavigationCommandFactory.Create<ISymbolSelectorItemViewModel>(
                result => { SelectedSymbol = result; },
                () => brokerSpecificStringsProvider.Symbol,
                () => Symbols,
                () => SelectedSymbol);

            _symbolContext.ValueChanged += UpdateSelectedSymbol;
            _symbolsValueSource.Invalidated += RefreshSymbols;
            // Initial fill after subscribing, from whatever the value source already holds.
            RefreshSymbols();
        }

        public IList<ISymbolSelectorItemViewModel> Symbols
        {
            get => _symbols;
            private set
            {
                // Old items are disposed before the swap, so no one may keep using item references
                // from an earlier list.
                _symbols.DisposeAll();
                _symbols = value;
                RaisePropertyChanged(SymbolSelectorViewModelPropertyNames.Symbols);
            }
        }

        public ISymbolSelectorItemViewModel? SelectedSymbol
        {
            get => _selectedSymbol.Get();
            set => _selectedSymbol.Set(value, propertyName: SymbolSelectorViewModelPropertyNames.SelectedSymbol);
        }

        public IMobileCommand SelectSymbolCommand { get; }

        public event Action? SelectedSymbolChanged;

        private void OnSelectedSymbolChanged(ISymbolSelectorItemViewModel? latestValue)
        {
            // A null selection leaves the context unchanged but still raises
            // SelectedSymbolChanged.
            latestValue?.ApplySymbolToContext(_symbolContext);
            SelectedSymbolChanged?.Raise();
        }

        private void UpdateSelectedSymbol()
        {
            // Yields null when no item claims the context symbol; unavailable placeholders never
            // claim one.
            SelectedSymbol = Symbols.FirstOrDefault(symbol => symbol.IsMySymbol(_symbolContext.Value));
            foreach (var symbol in Symbols)
            {
                symbol.IsChecked = symbol == SelectedSymbol;
            }
        }

        private void RefreshSymbols()
        {
            // Before the first load the source value may be null, which gives an empty list.
            var symbols = _symbolsValueSource.Value ?? new ISymbol[0];
            Symbols = symbols
                .OrderBy(s => s.SortingName)
                .Select(symbol => _viewModelFactory.Create(symbol))
                .Union(_symbolsValueSource.FailedSymbols.Select(s => _viewModelFactory.CreateUnavailable(s)))
                .ToArray();
            // Reselection runs after every rebuild because the previous selected item was disposed
            // with the old list.
            UpdateSelectedSymbol();
        }

        public virtual void Dispose()
        {
            // A second Dispose is logged as a developer error but still runs the cleanup.
            if (_isDisposed)
            {
                LoggerFactory.GetClassLogger(nameof(SymbolSelectorViewModel)).DevError("symbol selector view model must be disposed once");
            }
            _isDisposed = true;
            SelectSymbolCommand.Dispose();
            _selectedSymbol.Dispose();
            _symbolsValueSource.Invalidated -= RefreshSymbols;
            _symbolContext.ValueChanged -= UpdateSelectedSymbol;
            Symbols.DisposeAll();
            _symbolsValueSource.Dispose();
        }
    }
}
