/*
 * Creates TaskCompletionSource objects and waits on them with a time limit. The wait links a token
 * to the caller's cancellation and has that token cancel the source when either the timeout passes
 * or the caller cancels. It then reports true when the source finished in any way other than
 * cancellation.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;

namespace Core.Tools.TimeoutHelpers
{
    [Export(typeof(ITaskCompletionSourceService))]
    public class TaskCompletionSourceService : ITaskCompletionSourceService
    {
        public TaskCompletionSource<T> CreateSource<T>()
        {
            return new TaskCompletionSource<T>();
        }

        public async Task<bool> WaitForTaskCompletionSourceWithTimeout<T>
            (
                TaskCompletionSource<T> taskCompletionSource,
                TimeSpan timeout,
                IPublicCancellationToken cancellationToken
            )
        {
            var timeoutToken = global::System.Threading.CancellationTokenSource.CreateLinkedTokenSource(cancellationToken.SystemThreadingToken);
            using (timeoutToken)
            {
                // If the source has already completed, TrySetCanceled does nothing, so a late
                // timeout cannot change the outcome.
                timeoutToken.Token.Register(() =>
                {
                    taskCompletionSource.TrySetCanceled();
                });
                timeoutToken.CancelAfter(timeout);
                
                try
                {
                    await taskCompletionSource.Task;
                }
                // we don't want to know if it was task cancellation or success
                catch (TaskCanceledException)
                {
                }

                // A faulted source rethrows from the await above, since only TaskCanceledException
                // is caught; a source cancelled elsewhere also returns false.
                var isCanceled = taskCompletionSource.Task.IsCanceled;
                return !isCanceled;
            }
        }

        public bool TrySetResultForSource<T>(TaskCompletionSource<T> taskCompletionSource, T result)
        {
            // Returns false when the source has already completed, for example after a wait timed
            // out and cancelled it.
            return taskCompletionSource.TrySetResult(result);
        }
    }
}
