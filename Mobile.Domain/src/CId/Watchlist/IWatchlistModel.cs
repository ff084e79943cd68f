/*
 * Read-only watchlist with a key, a name, a symbol array and an editable flag. Symbol changes
 * reach registered listeners, and sort order and name changes are raised as events.
 */
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.CId.Watchlist
{
    public interface IWatchlistModel
    {
        string Key { get; }

        string Name { get; }

        string[] Symbols { get; }

        bool IsEditable { get; }

        IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent { get; }

        event System.Action SortOrderChanged;

        event System.Action<string> NameChanged;
    }
}
