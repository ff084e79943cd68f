/*
 * Promise<TResult> settles exactly once, by RaiseCompleted or by cancellation of its constructor
 * token, whichever comes first. When it settles it detaches its handlers under a lock and runs
 * them outside it, after Cleanup. Promise.WithResult builds a promise that is already complete.
 * MultiPromise joins a fixed collection by counting completions atomically and completing once the
 * last one arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Promises
{
    /// <summary>
    /// A result that arrives later. It completes once (RaiseCompleted) or is cancelled once (through its
    /// token); a handler added after that runs at once with the stored outcome.
    /// </summary>
    public class Promise<TResult> : IPromise<TResult>
    {
        /// <summary>
        /// Guards the handler list, the cancel delegate and both state flags. The event accessors
        /// and both Raise methods take it.
        /// </summary>
        private readonly object _sync = new object();
        // A list, not a combined delegate: handlers added through IPromise of a base result type are delegates of
        // another type, which Delegate.Combine refuses.
        private List<Action<TResult>> _completed = new List<Action<TResult>>();
        /// <summary>
        /// Combined cancel handlers. It is cleared when the promise settles so the handlers are
        /// released.
        /// </summary>
        private Action _cancelled;
        /// <summary>
        /// Stays default when the token cannot be cancelled. Disposing a default registration does
        /// nothing, so RaiseCompleted can always dispose it.
        /// </summary>
        private CancellationTokenRegistration _registration;
        /// <summary>
        /// Written under the lock before IsCompleted is set. TryGetResult and late Completed
        /// subscribers read it without the lock.
        /// </summary>
        private TResult _result;

        public Promise() : this(CancellationToken.None)
        {
        }

        /// <summary>
        /// Completes during construction, so every Completed handler added later runs at once with
        /// this result.
        /// </summary>
        public Promise(TResult result) : this(CancellationToken.None)
        {
            RaiseCompleted(result);
        }

        /// <summary>
        /// Register calls RaiseCancelled immediately if the token is already cancelled, so such a
        /// promise is cancelled before the constructor returns.
        /// </summary>
        public Promise(CancellationToken cancellationToken)
        {
            if (cancellationToken.CanBeCanceled)
                _registration = cancellationToken.Register(RaiseCancelled);
        }

        /// <summary>
        /// A null token means no cancellation; the same holds for the IPublicCancellationToken
        /// overload below.
        /// </summary>
        public Promise(CancellationToken? cancellationToken) : this(cancellationToken ?? CancellationToken.None)
        {
        }

        public Promise(IPublicCancellationToken cancellationToken) : this(cancellationToken?.SystemThreadingToken ?? CancellationToken.None)
        {
        }

        public bool IsCompleted { get; private set; }

        public bool IsCancelled { get; private set; }

        public event Action<TResult> Completed
        {
            add
            {
                bool runNow;
                lock (_sync)
                {
                    // Decided under the lock, so a handler cannot enter the list after
                    // RaiseCompleted has taken it. If the promise is already completed, the
                    // handler runs below on the caller's thread, outside the lock.
                    runNow = IsCompleted;
                    // After cancellation _completed is null, so a handler added then is dropped
                    // and never runs. A null handler is never stored.
                    if (!runNow && value != null)
                        _completed?.Add(value);
                }

                if (runNow)
                    value?.Invoke(_result);
            }
            remove
            {
                // After the promise settles the list is null and removal does nothing.
                lock (_sync)
                    _completed?.Remove(value);
            }
        }

        public event Action Cancelled
        {
            add
            {
                bool runNow;
                lock (_sync)
                {
                    // Follows the Completed pattern: if already cancelled, the handler runs at
                    // once. After completion, += stores a delegate that no code path ever invokes.
                    runNow = IsCancelled;
                    if (!runNow)
                        _cancelled += value;
                }

                if (runNow)
                    value?.Invoke();
            }
            remove
            {
                lock (_sync)
                    _cancelled -= value;
            }
        }

        /// <summary>
        /// Takes no lock. When the promise has not completed, result is default(TResult), because
        /// _result is assigned only by RaiseCompleted.
        /// </summary>
        public bool TryGetResult(out TResult result)
        {
            result = _result;
            return IsCompleted;
        }

        /// <summary>
        /// Completes the promise; later calls and calls after cancellation are ignored.
        /// </summary>
        public void RaiseCompleted(TResult result)
        {
            List<Action<TResult>> handlers;
            lock (_sync)
            {
                // Checking both flags makes the first of completion or cancellation win; the later
                // call returns without effect.
                if (IsCompleted || IsCancelled)
                    return;

                _result = result;
                IsCompleted = true;
                // The list is detached and both fields are cleared inside the lock, so each
                // handler runs once and none added later joins this run.
                handlers = _completed;
                _completed = null;
                _cancelled = null;
            }

            // Stops the token from calling RaiseCancelled later; the flag check there would ignore
            // it anyway.
            _registration.Dispose();
            Cleanup();
            // Runs handlers in the order they were added, on the thread that called
            // RaiseCompleted. An exception from one handler skips the rest.
            foreach (var handler in handlers)
                handler(result);
        }

        /// <summary>
        /// Reached through the token registration, on the thread that cancels the token, or from a
        /// subclass.
        /// </summary>
        protected void RaiseCancelled()
        {
            Action handlers;
            lock (_sync)
            {
                if (IsCompleted || IsCancelled)
                    return;

                IsCancelled = true;
                handlers = _cancelled;
                _completed = null;
                _cancelled = null;
            }

            // Runs OnCancelled, then Cleanup, then the Cancelled handlers, all outside the lock.
            OnCancelled();
            Cleanup();
            handlers?.Invoke();
        }

        /// <summary>
        /// Runs once, when the promise is cancelled, before Cleanup.
        /// </summary>
        protected virtual void OnCancelled()
        {
        }

        /// <summary>
        /// Runs once, when the promise completes or is cancelled.
        /// </summary>
        protected virtual void Cleanup()
        {
        }
    }

    public static class Promise
    {
        /// <summary>
        /// Already completed, so a Completed handler added to it runs immediately.
        /// </summary>
        public static IPromise<TResult> WithResult<TResult>(TResult result)
        {
            return new Promise<TResult>(result);
        }
    }

    /// <summary>
    /// Joins several promises into one that completes when all of them have completed.
    /// </summary>
    public static class MultiPromise
    {
        public static IPromise<MultiPromiseResult<TResult>> CreateFrom<TResult>(IReadOnlyCollection<IPromise<TResult>> promises)
            where TResult : IPromiseResult
        {
            return CreateFrom(promises, CancellationToken.None);
        }

        public static IPromise<MultiPromiseResult<TResult>> CreateFrom<TResult>(IReadOnlyCollection<IPromise<TResult>> promises, CancellationToken cancellationToken)
            where TResult : IPromiseResult
        {
            var multiPromise = new Promise<MultiPromiseResult<TResult>>(cancellationToken);
            // Copied once into an array, so results follow the collection's enumeration order.
            var items = promises.ToArray();
            var results = new TResult[items.Length];
            // Counts the promises still pending. It is decremented atomically because completions
            // can arrive on different threads.
            var left = items.Length;

            // With no inputs no handler would ever fire, so the promise completes at once with an
            // empty array.
            if (left == 0)
            {
                multiPromise.RaiseCompleted(new MultiPromiseResult<TResult>(results));
                return multiPromise;
            }

            for (var i = 0; i < items.Length; i++)
            {
                // Copied on every iteration so that each lambda writes its own slot; with three
                // promises, the second writes results[1].
                var index = i;
                items[i].Completed += result =>
                {
                    results[index] = result;
                    // Only the decrement that reaches 0 completes the joined promise: with 3
                    // items, left goes 3, 2, 1, 0 and the third completion raises it. An input
                    // that is already complete runs this handler while it is being subscribed. An
                    // input that is cancelled never completes, so the joined promise then settles
                    // only through its own token.
                    if (Interlocked.Decrement(ref left) == 0)
                        multiPromise.RaiseCompleted(new MultiPromiseResult<TResult>(results));
                };
            }

            return multiPromise;
        }
    }
}
