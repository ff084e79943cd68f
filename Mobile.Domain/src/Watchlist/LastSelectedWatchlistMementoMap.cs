/*
 * Maps the two memento properties to storage keys spelled SelectedWatchListKey and
 * SelectedWatchListName, with a capital L unlike the property names.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Watchlist
{
    internal class LastSelectedWatchlistMementoMap : ClassMap<LastSelectedWatchlistMemento>
    {
        public LastSelectedWatchlistMementoMap()
        {
            Map("SelectedWatchListKey", t => t.SelectedWatchlistKey, (t, value) => t.SelectedWatchlistKey = value);
            Map("SelectedWatchListName", t => t.SelectedWatchlistName, (t, value) => t.SelectedWatchlistName = value);
        }
    }
}
