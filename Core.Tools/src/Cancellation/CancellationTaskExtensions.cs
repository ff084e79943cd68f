using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Tools.Cancellation
{
    /// <summary>
    /// Treat a canceled task as finished: the HandleCancellation forms give default (null, false,
    /// 0) instead of throwing OperationCanceledException; other faults still throw.
    /// </summary>
    public static class CancellationTaskExtensions
    {
        public static async Task HandleCancellation(this Task task)
        {
            try
            {
                await task;
            }
            catch (OperationCanceledException)
            {
            }
        }

        public static async Task<T> HandleCancellation<T>(this Task<T> task)
        {
            try
            {
                return await task;
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }

        public static Task<T> HandleCancellationForValueTypeResult<T>(this Task<T> task)
        {
            return task.HandleCancellation();
        }

        public static Task<T> HandleCancellationForNullable<T>(this Task<T> task) where T : class
        {
            return task.HandleCancellation();
        }

        /// <summary>
        /// Stops waiting when the token is canceled (the returned task is then canceled) while the
        /// task itself goes on.
        /// </summary>
        public static Task ContinueInBackgroundWhenCancelled(this Task task, CancellationToken cancellationToken)
        {
            return task.WaitAsync(cancellationToken);
        }

        public static Task ContinueInBackgroundWhenCancelled(this Task task, IPublicCancellationToken cancellationToken)
        {
            return task.WaitAsync(cancellationToken.SystemThreadingToken);
        }

        public static Task<T> ContinueInBackgroundWhenCancelled<T>(this Task<T> task, IPublicCancellationToken cancellationToken)
        {
            return task.WaitAsync(cancellationToken.SystemThreadingToken);
        }
    }
}
