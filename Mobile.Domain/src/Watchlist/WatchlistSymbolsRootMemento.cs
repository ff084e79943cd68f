/*
 * Holds the saved watchlist symbols and maps the array as a collection under the serialised key
 * Symbols, which is the stored name.
 */
using Mobile.Domain.Persistence;
using System;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// The saved symbols of the current watchlist, in their order.
    /// </summary>
    public class WatchlistSymbolsRootMemento : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Starts as an empty array, so a fresh memento holds no symbols instead of a null array.
        /// </summary>
        public WatchlistSymbolMemento[] Symbols { get; set; } = Array.Empty<WatchlistSymbolMemento>();
    }

    public class WatchlistSymbolsRootMementoMap : ClassMap<WatchlistSymbolsRootMemento>
    {
        public WatchlistSymbolsRootMementoMap()
        {
            // Changing this key changes the stored format.
            MapAsCollection("Symbols", m => m.Symbols, (m, value) => m.Symbols = value);
        }
    }
}
