/*
 * Stores the last selected watchlist's key and name for persistence, both starting as empty
 * strings rather than null.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Watchlist
{
    public class LastSelectedWatchlistMemento : IRootMemento, IStorableMemento
    {
        public LastSelectedWatchlistMemento()
        {
            SelectedWatchlistKey = string.Empty;
            SelectedWatchlistName = string.Empty;
        }

        public string SelectedWatchlistKey { get; set; }
        public string SelectedWatchlistName { get; set; }
    }
}
