/*
 * Creates a symbol wrapper from a stored memento.
 */
namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolWrapperFactory
    {
        IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento);
    }
}
