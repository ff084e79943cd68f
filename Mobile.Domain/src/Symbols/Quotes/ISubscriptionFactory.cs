/*
 * Declares creating a subscription for a key, either alone or with a promise passed in as its
 * subscribed event.
 */
using Mobile.Domain.Promises;
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISubscriptionFactory<TSubscriptionKey>
    {
        ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey);
        ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey, Mobile.Domain.Promises.IPromise<Mobile.Domain.Promises.PromiseResult> subscribedEvent);
    }
}
