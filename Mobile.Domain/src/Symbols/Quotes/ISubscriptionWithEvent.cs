/*
 * Extends ISubscription with a promise for the subscribed state and an Unsubscribed event that
 * passes the subscription and its key.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Promises;
using Mobile.Domain.TestInstrumentation;
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISubscriptionWithEvent<TSubscriptionKey> : ISubscription
    {
        IPromise<PromiseResult> SubscribedEvent { get; }
        event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;
    }
}
