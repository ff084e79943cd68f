/*
 * Listener called with a string key when symbols change.
 */
namespace Mobile.Domain.CId.Watchlist
{
    public interface ISymbolsChangedEventListener
    {
        void OnSymbolsChanged(string key);
    }
}
