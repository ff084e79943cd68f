/*
 * Wraps one symbol as a selectable checkbox row, labelled with the symbol's name and starting
 * unchecked. The row also carries a thread-safe status taken from a status source made for that
 * symbol.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>A row for a loaded symbol; picking it puts the symbol into the context.</summary>
    public class SymbolSelectorItemViewModel : CheckBoxItemViewModelBase, ISymbolSelectorItemViewModel
    {
        private readonly ISymbol _symbol;

        public SymbolSelectorItemViewModel(ISymbol symbol, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory)
            : base(symbol.Name, false)
        {
            _symbol = symbol;
            // The status source is created for this row alone, so the row owns it and disposes it.
            SymbolStatus = symbolStatusValueSourceFactory.CreateValueSource(symbol).ToThreadSafeViewModel();
        }

        public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }

        public decimal PipSize => _symbol.DigitsInfo.PipSize;

        public bool IsEnabled => true;

        public void ApplySymbolToContext(IContext<ISymbol> context)
        {
            context.Value = _symbol;
        }

        public bool IsMySymbol(ISymbol otherSymbolModel)
        {
            // Matches by Id rather than by reference; null never matches.
            return otherSymbolModel != null && otherSymbolModel.Id == _symbol.Id;
        }

        public override void Dispose()
        {
            // The base is disposed first, then the status view model created in the constructor.
            base.Dispose();
            SymbolStatus.Dispose();
        }
    }
}
