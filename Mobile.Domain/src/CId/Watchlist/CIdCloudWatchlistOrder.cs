using System;
using System.Collections.Generic;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>The cloud object holding the order of a broker's watchlists, as watchlist keys.</summary>
    public class CIdCloudWatchlistOrder : CIdCloudObject
    {
        public CIdCloudWatchlistOrder(string key, long version, string brokerName, IList<string> itemKeys)
            : base(key, version)
        {
            BrokerName = brokerName;
            ItemKeys = itemKeys;
        }

        public string BrokerName { get; }

        public IList<string> ItemKeys { get; }
    }
}
