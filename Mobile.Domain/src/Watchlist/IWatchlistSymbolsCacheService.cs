/*
 * Writes updates for one item into the watchlist symbol cache: bid, ask, high and low prices, sort
 * order, daily change and symbol state. Each call names the item it applies to.
 */
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolsCacheService
    {
        void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid);
        void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask);
        void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high);
        void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low);
        void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder);
        /// <summary>
        /// Daily change is written in both forms at once, pips and percentage.
        /// </summary>
        void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage);
        void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState);
    }
}
