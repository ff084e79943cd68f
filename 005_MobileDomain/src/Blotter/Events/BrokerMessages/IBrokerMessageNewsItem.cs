using System;

namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    public interface IBrokerMessageNewsItem
    {
    }
}
