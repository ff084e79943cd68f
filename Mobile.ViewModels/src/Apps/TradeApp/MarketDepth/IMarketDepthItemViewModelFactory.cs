/*
 * Builds one market depth row view model for the given symbol.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemViewModelFactory
    {
        IMarketDepthItemViewModel Create(ISymbol symbol);
    }
}
