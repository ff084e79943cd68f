/*
 * Makes IPromise<T> usable with await. GetAwaiter builds a PromiseAwaiter that either captures a
 * result that is already available or subscribes to the promise's completion and cancellation
 * events. It queues the await continuations and runs them when either event fires. GetResult then
 * returns the result or throws on cancellation, and HandleCancellation turns cancellation into a
 * default return.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Mobile.Domain.Promises
{
    public static class PromiseAwaitableExtensions
    {
        public static PromiseAwaiter<T> GetAwaiter<T>(this IPromise<T> promise) where T : PromiseResult
        {
            return new PromiseAwaiter<T>(promise);
        }
        
        public static async System.Threading.Tasks.Task<T> HandleCancellation<T>(this IPromise<T> promise) where T : PromiseResult
        {
            try
            {
                // Cancellation surfaces as PromiseCancelledException, which is an
                // OperationCanceledException and is caught below; the caller then gets default,
                // which is null for reference result types.
                return await promise;
            }
            catch(OperationCanceledException)
            {

            }
            return default;
        }
        
    }
    
    public class PromiseAwaiter<T>: INotifyCompletion where T: PromiseResult
    {
        public PromiseAwaiter(IPromise<T> promise)
        {
            // Only a concrete Promise<T> can report a stored result; any other IPromise<T> goes
            // through the events.
            if (promise is Promise<T> typedPromise && typedPromise.TryGetResult(out _result))
            {
                IsCompleted = true;
                return;   
            }
            
            promise.Completed += OnPromiseCompleted;
            promise.Cancelled += OnPromiseCancelled;
        }

        public bool IsCompleted { get; private set; }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted)
            {
                // Runs inline when the promise is already complete, so a continuation registered
                // late is not lost.
                continuation();
                return;
            }
            _continuations.AddLast(continuation);
        }

        void OnPromiseCancelled()
        {
            _isCancelled = true;
            NotifyCompleted();
        }

        void OnPromiseCompleted(T obj)
        {
            _result = obj;
            NotifyCompleted();
        }

        void NotifyCompleted()
        {
            IsCompleted = true;
            foreach(var continuation in _continuations)
            {
                continuation();
            }
            _continuations.Clear();
        }

        public T GetResult()
        {
            if (_isCancelled)
                throw new PromiseCancelledException();

            // A promise that completed with a null result also reaches this throw.
            if (_result == null)
                throw new InvalidOperationException("Can not synchronously obtain result of uncompleted promise");

            return _result;
        }
        
        bool _isCancelled;
        T _result;
        
        readonly LinkedList<Action> _continuations = new LinkedList<Action>();
    }
}
