/*
 * Turns a symbol into an item view model that keeps only the name read at creation time. The
 * nested item owns nothing, so its Dispose does nothing.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public class AffectedSymbolItemViewModelFactory : IAffectedSymbolItemViewModelFactory
    {
        public IAffectedSymbolItemViewModel Create(ISymbol symbol)
        {
            // Reading Name directly throws if symbol is null, and later renames of the symbol are
            // not reflected in the item.
            return new AffectedSymbolItemViewModel(symbol.Name);
        }

        private sealed class AffectedSymbolItemViewModel : IAffectedSymbolItemViewModel
        {
            public AffectedSymbolItemViewModel(string symbolName)
            {
                SymbolName = symbolName;
            }

            public string SymbolName { get; }

            public void Dispose()
            {
            }
        }
    }
}
