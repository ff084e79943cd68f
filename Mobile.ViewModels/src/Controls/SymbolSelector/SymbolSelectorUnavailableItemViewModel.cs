/*
 * Placeholder selector item for a symbol name that failed to load: it shows the name with an
 * absent status, is disabled, reports a zero pip size, and its context and recent-symbol actions
 * do nothing.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    public class SymbolSelectorUnavailableItemViewModel : CheckBoxItemViewModelBase, ISymbolSelectorItemViewModel
    {
        public SymbolSelectorUnavailableItemViewModel(string symbolName, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory) : base(symbolName, false)
        {
            // A constant absent-status source, since there is no loaded symbol to track.
            SymbolStatus = symbolStatusValueSourceFactory.CreateAbsentConstantValueSource().ToThreadSafeViewModel();
        }

        public IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        public decimal PipSize => decimal.Zero;

        public bool IsEnabled => false;

        public void ApplySymbolToContext(IContext<ISymbol> context)
        {
        }

        /// <summary>
        /// Never matches, so the selector's context sync can never select this item.
        /// </summary>
        public bool IsMySymbol(ISymbol otherSymbolModel)
        {
            return false;
        }

        public void AddToRecentSymbols()
        {
        }

        public override void Dispose()
        {
            base.Dispose();
            // The status view model is created here and therefore disposed here.
            SymbolStatus.Dispose();
        }
    }
}
