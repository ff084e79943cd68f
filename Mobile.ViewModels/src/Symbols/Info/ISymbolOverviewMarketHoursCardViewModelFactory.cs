/*
 * Creates a market hours card for a given symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewMarketHoursCardViewModelFactory
    {
        ISymbolOverviewMarketHoursCardViewModel Create(ISymbolContext symbolContext);
    }
}
