/*
 * A per-symbol yes/no check of whether a symbol counts as forex.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services
{
    public interface IIsForexSymbolService
    {
        bool IsForexSymbol(ISymbol symbol);
    }
}
