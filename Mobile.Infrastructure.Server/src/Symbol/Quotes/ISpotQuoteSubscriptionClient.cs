/*
 * Contract for spot quote subscriptions by symbol id, with an event for subscribed ids.
 */
using System;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    public interface ISpotQuoteSubscriptionClient
    {
        event Action<long[]> SubscribedTo;

        void Subscribe(long[] symbolIds);
        void Unsubscribe(long[] symbolIds);
    }
}
