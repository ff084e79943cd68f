/*
 * Holds one cloud-stored watchlist and announces changes to it. Name and SortOrder raise their
 * events only when the value really changes, while every assignment to Symbols notifies the
 * listeners of the symbols event and passes them the watchlist key. Key, Id and BrokerName are
 * fixed at construction; Version is a plain settable property with no event.
 */
using System;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>
    /// A watchlist kept in the CId cloud. Name, symbols and version follow the cloud's updates;
    /// the sort order comes from the separate cloud order object.
    /// </summary>
    public class DynamicWatchlistModel : IDynamicWatchlistModel
    {
        private readonly Event<ISymbolsChangedEventListener> _symbolsChangedEvent = new Event<ISymbolsChangedEventListener>();
        private string _name;
        private string[] _symbols;
        /// <summary>
        /// The constructor takes no order, so this starts at 0 until it is set.
        /// </summary>
        private int _sortOrder;

        public DynamicWatchlistModel(string key, long id, long version, string name, string brokerName, string[] symbols)
        {
            Key = key;
            Id = id;
            Version = version;
            _name = name;
            BrokerName = brokerName;
            _symbols = symbols;
        }

        public string Key { get; }

        public long Id { get; }

        public long Version { get; set; }

        public string BrokerName { get; }

        public bool IsEditable => true;

        public string Name
        {
            get => _name;
            set
            {
                // String equality compares content, so assigning an equal name raises nothing.
                if (_name == value)
                    return;
                _name = value;
                NameChanged?.Invoke(value);
            }
        }

        public string[] Symbols
        {
            get => _symbols;
            set
            {
                // There is no equality check here: even the same array, or one with equal
                // contents, notifies every listener, and each listener receives this watchlist's
                // Key.
                _symbols = value;
                _symbolsChangedEvent.ForEachListener(listener => listener.OnSymbolsChanged(Key));
            }
        }

        public int SortOrder
        {
            get => _sortOrder;
            set
            {
                if (_sortOrder == value)
                    return;
                _sortOrder = value;
                SortOrderChanged?.Invoke();
            }
        }

        public IEvent<ISymbolsChangedEventListener> SymbolsChangedEvent => _symbolsChangedEvent;

        public event Action SortOrderChanged;

        public event Action<string> NameChanged;
    }
}
