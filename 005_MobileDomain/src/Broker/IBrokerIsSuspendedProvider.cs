using System;

namespace Mobile.Domain.Broker
{
    public interface IBrokerIsSuspendedProvider
    {
        event Action Changed;

        bool IsSuspended(string brokerName);

        bool IsCurrentBrokerSuspended();
    }
}
