/*
 * Keeps watchlist mementos in memory keyed by symbol name: the update methods write live values
 * into a memento, creating it on first use, and Items returns a sorted copy. Entries are never
 * removed one at a time, only all together by Clear.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// Keeps the last known state of each watchlist symbol by name; the repository reads it back
    /// in sort order.
    /// </summary>
    public class WatchlistSymbolsCacheService : IWatchlistSymbolsCacheService, IWatchlistSymbolsCacheRepository
    {
        private readonly Dictionary<string, WatchlistSymbolMemento> _mementos = new Dictionary<string, WatchlistSymbolMemento>();

        /// <summary>
        /// ToArray takes a copy, so entries added later do not affect an enumeration already in
        /// progress.
        /// </summary>
        public IEnumerable<WatchlistSymbolMemento> Items => _mementos.Values.OrderBy(m => m.SortOrder).ToArray();

        public void Clear()
        {
            _mementos.Clear();
        }

        public WatchlistSymbolMemento GetMemento(ISymbol model)
        {
            // Unlike the update methods, this also overwrites Digits and PipPosition on an entry
            // that already exists.
            var memento = GetOrAdd(model.Name, model.DigitsInfo);
            memento.Digits = model.DigitsInfo.Digits;
            memento.PipPosition = model.DigitsInfo.PipPosition;
            return memento;
        }

        public void UpdateBid(IWatchlistSymbolItem watchlistSymbolItem, decimal bid)
        {
            Get(watchlistSymbolItem).Bid = bid;
        }

        public void UpdateAsk(IWatchlistSymbolItem watchlistSymbolItem, decimal ask)
        {
            Get(watchlistSymbolItem).Ask = ask;
        }

        public void UpdateHigh(IWatchlistSymbolItem watchlistSymbolItem, decimal high)
        {
            Get(watchlistSymbolItem).High = high;
        }

        public void UpdateLow(IWatchlistSymbolItem watchlistSymbolItem, decimal low)
        {
            Get(watchlistSymbolItem).Low = low;
        }

        public void UpdateSortOrder(IWatchlistSymbolItem watchlistSymbolItem, int sortOrder)
        {
            Get(watchlistSymbolItem).SortOrder = sortOrder;
        }

        public void UpdateDailyChange(IWatchlistSymbolItem watchlistSymbolItem, decimal priceDeviationInPips, decimal priceDeviationInPercentage)
        {
            var memento = Get(watchlistSymbolItem);
            memento.DailyChangeInPips = priceDeviationInPips;
            memento.DailyChangeInPercentage = priceDeviationInPercentage;
        }

        public void UpdateSymbolStatus(IWatchlistSymbolItem watchlistSymbolItem, SymbolState symbolState)
        {
            Get(watchlistSymbolItem).SymbolState = symbolState;
        }

        private WatchlistSymbolMemento Get(IWatchlistSymbolItem watchlistSymbolItem)
        {
            // Looked up by name only, so two items with the same name share one memento.
            return GetOrAdd(watchlistSymbolItem.Name, watchlistSymbolItem.DigitsInfo);
        }

        private WatchlistSymbolMemento GetOrAdd(string symbolName, DigitsInfo digitsInfo)
        {
            // A name seen for the first time gets SortOrder equal to the current count, so the
            // first three new symbols get 0, 1 and 2, and after Clear the numbering starts again
            // at 0; a null DigitsInfo leaves Digits and PipPosition at 0.
            if (!_mementos.TryGetValue(symbolName, out var memento))
            {
                memento = new WatchlistSymbolMemento
                {
                    SymbolName = symbolName,
                    Digits = digitsInfo?.Digits ?? 0,
                    PipPosition = digitsInfo?.PipPosition ?? 0,
                    SortOrder = _mementos.Count
                };
                _mementos.Add(symbolName, memento);
            }

            return memento;
        }
    }
}
