/*
 * Builds watchlist items either from a stored memento or from a live ISymbol. Only server items
 * receive the status, price deviation and cache services, so the factory holds those three solely
 * for them; cached items are built from plain values and need none.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Symbols.SymbolStatus.Factories;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// A cached item shows the values stored for a symbol until it is loaded; a server item follows the loaded
    /// symbol and keeps the cache current.
    /// </summary>
    public class WatchlistSymbolItemFactory : IWatchlistSymbolItemFactory
    {
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IWatchlistSymbolsCacheService _watchlistSymbolsCacheService;

        public WatchlistSymbolItemFactory(ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory, IWatchlistSymbolsCacheService watchlistSymbolsCacheService)
        {
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _watchlistSymbolsCacheService = watchlistSymbolsCacheService;
        }

        public IWatchlistSymbolItem CreateCachedSymbol(WatchlistSymbolMemento memento)
        {
            // Passes all eleven memento fields as separate values, so the item gets a snapshot and
            // later writes to the memento do not reach it.
            return new CachedWatchlistSymbolItem(memento.SymbolName, memento.SymbolState, memento.Digits, memento.PipPosition,
                memento.DailyChangeInPips, memento.DailyChangeInPercentage, memento.High, memento.Low, memento.Bid, memento.Ask,
                memento.SortOrder);
        }

        public IWatchlistSymbolItem CreateServerSymbol(ISymbol symbolModel)
        {
            // Each call builds a new server item around the symbol model, and every server item
            // gets the same cache service instance.
            return new ServerWatchlistSymbolItem(symbolModel, _symbolStatusValueSourceFactory, _priceDeviationValueSourceFactory,
                _watchlistSymbolsCacheService);
        }
    }
}
