/*
 * Builds the cloud search filter for a broker: one item that pairs the "brokerName" key with the
 * given name, produced lazily by an iterator.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(typeof(ICloudWatchlistSearchFiltersProvider))]
    public class CloudWatchlistSearchFiltersProvider : ICloudWatchlistSearchFiltersProvider
    {
        private const string BrokerNameKey = "brokerName";

        public IEnumerable<CIdCloudSearchItem> SearchByBrokerName(string immutableSimplifiedBrokerName)
        {
            yield return new CIdCloudSearchItem(BrokerNameKey, immutableSimplifiedBrokerName);
        }
    }
}
