/*
 * Raises one event when a ping is sent and another, carrying a time span, when a reply arrives.
 */
using System;

namespace Mobile.Domain.Connection
{
    public interface IMarketPingService : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        event Action<TimeSpan> PingReceived;
        event Action PingSent;
    }
}
