/*
 * Subscribes an action to a promise's Completed event for a single firing, optionally filtered by
 * a predicate, and logs the subscribing caller's file path when the action throws.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Promises.Subscriptions
{
    public class PromiseCompletedOneTimeSubscription<TResult> where TResult : IPromiseResult
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PromiseCompletedOneTimeSubscription<TResult>));
        
        private readonly Action<TResult> _action;
        private readonly string _callerFilePath;
        private readonly Predicate<TResult> _predicate;
        private readonly IPromise<TResult> _promise;

        public PromiseCompletedOneTimeSubscription(IPromise<TResult> promise, Action<TResult> action, string callerFilePath, Predicate<TResult> predicate = null)
        {
            _promise = promise;
            _action = action;
            _callerFilePath = callerFilePath;
            _predicate = predicate;
            _promise.Completed += OnPromiseCompleted;
            
        }

        private void OnPromiseCompleted(TResult promiseResult)
        {
            // Unsubscribes on the first completion whatever the predicate says, so a rejected
            // result ends the subscription without running the action.
            _promise.Completed -= OnPromiseCompleted;
            
            if (_predicate != null && !_predicate(promiseResult))
            {
                return;
            }

            try
            {
                _action(promiseResult);
            }
            catch (Exception)
            {
                _logger.Info("CallerFilePath: " + _callerFilePath);
                // Rethrows with the original stack trace after logging.
                throw;
            }
        }
    }
}
