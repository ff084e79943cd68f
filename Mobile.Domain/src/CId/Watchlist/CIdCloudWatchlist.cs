using System;
using System.Collections.Generic;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>
    /// A watchlist as stored in the CId cloud: its storage key and version, its id, name, broker
    /// and symbol items in list order.
    /// </summary>
    public class CIdCloudWatchlist : CIdCloudObject
    {
        public CIdCloudWatchlist(string key, long version, long id, string name, string brokerName, IReadOnlyList<CIdCloudWatchlistItem> symbols)
            : base(key, version)
        {
            Id = id;
            Name = name;
            BrokerName = brokerName;
            Symbols = symbols;
        }

        /// <summary>A new watchlist, not yet stored, so it has no version.</summary>
        public CIdCloudWatchlist(string key, long id, string name, string brokerName, IReadOnlyList<CIdCloudWatchlistItem> symbols)
            : this(key, 0, id, name, brokerName, symbols)
        {
        }

        public long Id { get; }

        public string Name { get; }

        public string BrokerName { get; }

        public IReadOnlyList<CIdCloudWatchlistItem> Symbols { get; }
    }
}
