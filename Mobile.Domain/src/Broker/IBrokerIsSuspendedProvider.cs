using System;

namespace Mobile.Domain.Broker
{
    /// <summary>
    /// Which brokers are suspended (no new accounts, no trading); Changed fires when the list changes.
    /// </summary>
    public interface IBrokerIsSuspendedProvider
    {
        event Action Changed;

        bool IsCurrentBrokerSuspended();

        bool IsSuspended(string brokerName);
    }
}
