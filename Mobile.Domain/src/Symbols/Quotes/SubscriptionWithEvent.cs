/*
 * A subscription handle carrying its key and a promise that marks when the subscription takes
 * effect. Unsubscribe acts only once, on the main thread: it raises Unsubscribed with this handle
 * and its key so the owner can release what it holds. Any later call just logs a development error
 * and returns.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading.Asserts;
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Symbols.Quotes
{
	public sealed class SubscriptionWithEvent<TSubscriptionKey> : MemoryTrackingObject, ISubscriptionWithEvent<TSubscriptionKey>
		where TSubscriptionKey: ISubscriptionKey
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SubscriptionWithEvent");
		
		private readonly TSubscriptionKey _subscriptionKey;
		private bool _wasUnsubscribed;
		
		public SubscriptionWithEvent(TSubscriptionKey subscriptionKey)
		{
			_subscriptionKey = subscriptionKey;
			// With no promise supplied, the handle gets one built with Success, so nothing waits
			// on it.
			SubscribedEvent = new Promise<PromiseResult>(PromiseResult.Success);
		}
		
		public SubscriptionWithEvent(TSubscriptionKey subscriptionKey, IPromise<PromiseResult> subscribedEvent)
		{
			_subscriptionKey = subscriptionKey;
			SubscribedEvent = subscribedEvent;
		}

		public IPromise<PromiseResult> SubscribedEvent { get; }

		public void Unsubscribe()
		{
			ThreadAssert.IsMain();
			
			if (_wasUnsubscribed)
			{
				var message = string.Format("Could not unsubscribe second time from [{0}] with event: [{1}] and id: {2}", typeof(TSubscriptionKey), SubscribedEvent.GetType(), _subscriptionKey.GetStringRepresentationForLogger());
				_logger.DevError(message);
				
				return;
			}
			
			// The flag is set before raising, so a handler that calls Unsubscribe again hits the
			// guard above.
			_wasUnsubscribed = true;
			
			Unsubscribed.Raise(this, _subscriptionKey);
		}

		public event Action<ISubscriptionWithEvent<TSubscriptionKey>, TSubscriptionKey> Unsubscribed;
	}
}
