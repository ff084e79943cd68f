/*
 * A nullable decimal deviation paired with a SymbolState.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolPriceDeviation
    {
        decimal? Value { get; }
        SymbolState SymbolState { get; }
    }
}
