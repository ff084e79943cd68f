/*
 * Factory that turns one ISymbol into an affected symbol item view model.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolItemViewModelFactory
    {
        IAffectedSymbolItemViewModel Create(ISymbol symbol);
    }
}
