/*
 * Adjusts an observable collection of depth rows for a symbol to a desired length.
 */
using System.Collections.ObjectModel;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
    public interface IMarketDepthCollectionSizeAdjustService
    {
        void AdjustCollectionCapacity(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength);
    }
}
