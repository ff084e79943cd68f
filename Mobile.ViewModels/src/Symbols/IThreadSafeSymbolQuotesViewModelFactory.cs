/*
 * Second factory with the same Create signature as IMobileSymbolQuotesViewModelFactory.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface IThreadSafeSymbolQuotesViewModelFactory
    {
        IMobileSymbolQuotesViewModel Create(ISymbol symbol);
    }
}
