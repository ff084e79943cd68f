/*
 * Creates one symbol's subscription through the factory and completes with it once its Subscribed
 * promise succeeds. On failure the subscription is disposed and the result carries none, so
 * callers only receive successful subscriptions.
 */
using System.Threading;
using Core.Container;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Promises;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Creates the subscription of one symbol and completes when it is subscribed; a failed
    /// subscription is disposed.
    /// </summary>
    public class BigSymbolSubscriptionPromise : Promise<BigSymbolSubscriptionPromiseResult>
    {
        private readonly IBigSymbolSubscription _subscription;

        public BigSymbolSubscriptionPromise(string symbolName, IFactory<string, IBigSymbolSubscription> subscriptionFactory,
            IPowerConsumingMainThreadTimerFactory timerFactory, CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            _subscription = subscriptionFactory.Create(symbolName);
            _subscription.Subscribed.Completed += OnSubscribed;
        }

        private void OnSubscribed(PromiseResult result)
        {
            // Disposed here because no one else ever receives a failed subscription.
            if (!result.Succeed)
                _subscription.Dispose();
            RaiseCompleted(new BigSymbolSubscriptionPromiseResult(result.Succeed, result.Succeed ? _subscription : null));
        }
    }
}
