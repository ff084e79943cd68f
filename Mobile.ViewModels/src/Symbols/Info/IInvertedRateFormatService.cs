/*
 * Turns a symbol and an original decimal value into inverted-price text.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface IInvertedRateFormatService
    {
        string FormatInvertedPrice(ISymbol symbolModel, decimal originalValue);
    }
}
