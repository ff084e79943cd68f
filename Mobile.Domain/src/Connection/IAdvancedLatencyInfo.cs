/*
 * Pairs a measured latency with the connections a proxy reported.
 */
using System;

namespace Mobile.Domain.Connection
{
    public interface IAdvancedLatencyInfo
    {
        TimeSpan Latency { get; }

        IProxyConnectionsCollection ConnectionsCollection { get; }
    }
}
