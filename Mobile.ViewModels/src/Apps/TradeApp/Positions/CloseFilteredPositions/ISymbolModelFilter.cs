/*
 * Declares a filter over repository symbols whose matching depends on a settable search Text.
 */
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ISymbolModelFilter : IRepositoryItemsFilter<ISymbol>
    {
        string Text { get; set; }
    }
}
