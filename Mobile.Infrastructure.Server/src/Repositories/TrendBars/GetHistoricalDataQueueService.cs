/*
 * Throttles history requests. LoadInQueue returns a wrapper promise at once, and
 * StartWaitingRequests begins queued requests while a slot is free. Each request that has begun
 * frees its slot through Begin's completion or cancellation handler, which then starts the next
 * one waiting. One lock guards both the queue and the in-progress count.
 */
using System.Collections.Generic;
using System.Threading;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    /// <summary>
    /// Begins at most the given number of history requests at once; the others wait in arrival
    /// order. A request cancelled while waiting is never begun.
    /// </summary>
    public abstract class GetHistoricalDataQueueService<TResult> : IGetHistoricalDataQueueService<TResult>
        where TResult : PromiseResult
    {
        private readonly object _sync = new object();
        private readonly int _maxRequestCountInProgress;
        private readonly IGetHistoricalDataPromiseWrapperFactory _promiseWrapperFactory;
        /// <summary>
        /// Each entry pairs a request with the promise its caller holds; completing the request
        /// completes that wrapper.
        /// </summary>
        private readonly Queue<(IGetHistoricalDataFromServerPromise<TResult> Request, Promise<TResult> Wrapper)> _queue =
            new Queue<(IGetHistoricalDataFromServerPromise<TResult>, Promise<TResult>)>();

        private int _requestCountInProgress;

        protected GetHistoricalDataQueueService(int maxRequestCountInProgress, IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory)
        {
            _maxRequestCountInProgress = maxRequestCountInProgress;
            _promiseWrapperFactory = promiseWrapperFactory;
        }

        public IPromise<TResult> LoadInQueue(IGetHistoricalDataFromServerPromise<TResult> promise, CancellationToken cancellationToken)
        {
            var wrapper = _promiseWrapperFactory.Create<TResult>(cancellationToken);
            lock (_sync)
            {
                _queue.Enqueue((promise, wrapper));
            }

            // This may begin the new request, or an older one, right here on the caller's thread
            // before the wrapper is returned.
            StartWaitingRequests();
            return wrapper;
        }

        private void StartWaitingRequests()
        {
            while (true)
            {
                (IGetHistoricalDataFromServerPromise<TResult> Request, Promise<TResult> Wrapper) next;
                // Requests are taken under the lock but begun outside it, so request code and its
                // callbacks never run while the lock is held.
                lock (_sync)
                {
                    if (_requestCountInProgress >= _maxRequestCountInProgress || _queue.Count == 0)
                    {
                        return;
                    }

                    next = _queue.Dequeue();
                    // A wrapper cancelled while waiting is dropped without using a slot. For
                    // example, with a limit of 2 and two requests running, a cancelled third is
                    // skipped when a slot frees, and the fourth begins instead.
                    if (next.Wrapper.IsCancelled)
                    {
                        continue;
                    }

                    _requestCountInProgress++;
                }

                Begin(next.Request, next.Wrapper);
            }
        }

        private void Begin(IGetHistoricalDataFromServerPromise<TResult> request, Promise<TResult> wrapper)
        {
            // Shared by both handlers below; Interlocked.Exchange lets only the first caller
            // decrement the count.
            var finished = 0;
            void OnFinished()
            {
                // Completed and Cancelled are exclusive, but the slot must be freed only once.
                if (Interlocked.Exchange(ref finished, 1) == 1)
                {
                    return;
                }

                lock (_sync)
                {
                    _requestCountInProgress--;
                }

                StartWaitingRequests();
            }

            var started = request.Begin();
            started.Cancelled += OnFinished;
            started.Completed += result =>
            {
                // The caller's wrapper is completed before the slot is freed and the next request
                // begins.
                wrapper.RaiseCompleted(result);
                OnFinished();
            };
        }
    }
}
