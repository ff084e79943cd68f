/*
 * Immutable pair of a latency and a proxy connections collection, both set once in the
 * constructor; the collection is stored as given.
 */
using System;

namespace Mobile.Domain.Connection
{
    public sealed class AdvancedLatencyInfo : IAdvancedLatencyInfo
    {
        public AdvancedLatencyInfo(TimeSpan latency, IProxyConnectionsCollection connectionsCollection)
        {
            Latency = latency;
            ConnectionsCollection = connectionsCollection;
        }

        public TimeSpan Latency { get; }

        public IProxyConnectionsCollection ConnectionsCollection { get; }
    }
}
