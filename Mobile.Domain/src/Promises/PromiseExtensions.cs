/*
 * Fluent helpers for callback-based promises. They attach one-time completion subscriptions,
 * convert or chain results, forward results into another promise, add cancellation, or race a
 * promise against a timeout. Each helper returns either the same promise for further chaining or a
 * new wrapper promise that completes from the source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises.Subscriptions;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Promises
{
    public static class PromiseExtensions
    {
        public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise, Func<T1, T2> resultConverter)
            where T1 : IPromiseResult
            where T2 : IPromiseResult
        {
            // The same converter is used for both outcomes, so it must handle both successful and
            // failed inputs.
            return ConvertResult(promise, resultConverter, resultConverter);
        }

        public static IPromise<T2> ConvertResult<T1, T2>(this IPromise<T1> promise, Func<T1, T2> successResultConverter, Func<T1, T2> errorResultConverter)
            where T1 : IPromiseResult
            where T2 : IPromiseResult
        {
            // The wrapper calls the success converter when Succeed is true and the error converter
            // otherwise.
            return new ResultConversionActionWrapper<T1, T2>(promise, successResultConverter, errorResultConverter);
        }

        public static IPromise<T> OnFailure<T>(this IPromise<T> promise, Action<T> action, [CallerFilePath] string callerFilePath = "") where T : IPromiseResult
        {
            // The subscription is not stored; the promise's Completed event holds its handler and
            // so keeps it alive until it fires.
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath, r => !r.Succeed);
            return promise;
        }

        public static IPromise<T> OnFailure<T>(this IPromise<T> promise, Action action, [CallerFilePath] string callerFilePath = "") where T : IPromiseResult
        {
            // The caller path is passed on so that a failing action logs the original caller's
            // file, not this one.
            return promise.OnFailure(r => action(), callerFilePath);
        }
        
        public static IPromise<T> OnCompleted<T>(this IPromise<T> promise, Action<T> action, [CallerFilePath] string callerFilePath = "") where T : IPromiseResult
        {
            // There is no predicate, so the action runs on both success and failure.
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath);
            return promise;
        }
        
        public static IPromise<T> OnSuccess<T>(this IPromise<T> promise, Action<T> action, [CallerFilePath] string callerFilePath = "") where T : IPromiseResult
        {
            new PromiseCompletedOneTimeSubscription<T>(promise, action, callerFilePath, r => r.Succeed);
            return promise;
        }
        
        public static IPromise<T1> WithCancellation<T1>(this IPromise<T1> originalPromiseWithoutCancellation, CancellationToken cancellationToken) where T1 : IPromiseResult
        {
            return new PromiseCancellationWrapper<T1>(originalPromiseWithoutCancellation, cancellationToken);
        }
        
        public static IPromise<T2> OnSuccessContinueWith<T1, T2>(this IPromise<T1> firstAction, Func<T1, IPromise<T2>> secondActionFactory) where T1 : IPromiseResult where T2 : IPromiseResult
        {
            // No error factory is given, so when the first promise fails, the wrapper never
            // completes the returned promise.
            return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory);
        }
        
        public static IPromise<T2> ContinueWith<T1, T2>(this IPromise<T1> firstAction, Func<T1, IPromise<T2>> secondActionFactory, Func<T1, T2> errorResultFactory) where T1 : IPromiseResult where T2 : IPromiseResult
        {
            return new PromiseWithParameterWrapper<T1, T2>(firstAction, secondActionFactory, errorResultFactory);
        }
        
        public static IPromise<T> ContinueWith<T>(this IPromise<T> firstAction, Func<T, IPromise<T>> secondActionFactory) where T : IPromiseResult
        {
            // A failed first result is passed through unchanged as the result of the returned
            // promise.
            return new PromiseWithParameterWrapper<T, T>(firstAction, secondActionFactory, arg => arg);
        }
        
        public static IPromise<T1> OnFailureComplete<T1>(this IPromise<T1> initialAction, Promise<T1> completedAction) where T1 : IPromiseResult
        {
            // Only failures are forwarded, and the initial promise is returned rather than the
            // target.
            initialAction.OnFailure(completedAction.RaiseCompleted);
            return initialAction;
        }
        
        public static TCompletedAsyncAction Complete<T1, TCompletedAsyncAction>(this IPromise<T1> initialAction, TCompletedAsyncAction completedAction) where T1 : IPromiseResult where TCompletedAsyncAction: Promise<T1>
        {
            // Forwards every result; returning the target keeps its concrete type for further
            // calls.
            initialAction.OnCompleted(completedAction.RaiseCompleted);
            return completedAction;
        }

        public static TimeoutPromiseWrapper<PromiseResultWithResponse> WrapWithTimeout(this IPromise<PromiseResultWithResponse> promise,
            IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
        {
            // Whichever completes first wins: the wrapped result, or, after timeoutInterval, a
            // failed response that carries a TimeoutError.
            return new TimeoutPromiseWrapper<PromiseResultWithResponse>(promise, timerFactory, timeoutInterval, () => new PromiseResultWithResponse(false, null, new TimeoutError()));
        }

        public static TimeoutPromiseWrapper<PromiseResult> WrapWithTimeout(this IPromise<PromiseResult> promise,
            IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
        {
            // The timeout result is still built as a PromiseResultWithResponse and used here as a
            // plain PromiseResult.
            return new TimeoutPromiseWrapper<PromiseResult>(promise, timerFactory, timeoutInterval, () => new PromiseResultWithResponse(false, null, new TimeoutError()));
        }
    }
}
