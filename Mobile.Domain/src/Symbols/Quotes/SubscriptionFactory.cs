/*
 * Builds SubscriptionWithEvent instances for any key type. The one-argument overload lets the
 * subscription make its own Success promise; the two-argument overload attaches the promise it is
 * given.
 */
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Quotes
{
	public class SubscriptionFactory<TSubscriptionKey> : ISubscriptionFactory<TSubscriptionKey> where TSubscriptionKey: ISubscriptionKey
	{
		public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey)
		{
			return new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey);
		}

		public ISubscriptionWithEvent<TSubscriptionKey> Create(TSubscriptionKey subscriptionKey, IPromise<PromiseResult> subscribedEvent)
		{
			return new SubscriptionWithEvent<TSubscriptionKey>(subscriptionKey, subscribedEvent);
		}
	}
}
