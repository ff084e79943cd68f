/*
 * Subscribes and unsubscribes any number of items through params arrays, exposes a Tick event, and
 * offers Clear and Dispose.
 */
namespace Mobile.Infrastructure.Server.Quotes
{
    using System;

    public interface ISubscriptionAggregator<T> : IDisposable
    {
        void SubscribeTo(params T[] itemsToSubscribe);
        
        void UnsubscribeFrom(params T[] itemsToUnsubscribe);
        
        event Action<SubscriptionAggregatorEventAgrs<T>> Tick;

        void Clear();
    }
}
