/*
 * Builds a market range validator for one given symbol context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public interface ISymbolMarketRangeViewModelValidatorFactory
    {
        ISymbolMarketRangeViewModelValidator Create(ISymbolContext symbolContext);
    }
}
