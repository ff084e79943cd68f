/*
 * Builds a depth collection for a symbol, either with a fixed number of rows or without one.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemsCollectionViewModelFactory
    {
        IMarketDepthItemsCollectionViewModel CreateWithFixedLength(ISymbol symbolModel, int numberOfRows);
        IMarketDepthItemsCollectionViewModel Create(ISymbol symbolModel);
    }
}
