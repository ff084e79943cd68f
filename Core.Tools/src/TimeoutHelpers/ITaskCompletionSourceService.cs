/*
 * Declares creating TaskCompletionSources, waiting on one with a timeout and cancellation, and
 * setting its result; the cancellation type is the project's IPublicCancellationToken under an
 * alias.
 */
using System;
using System.Threading.Tasks;

using ICancellationToken = Core.Tools.Cancellation.IPublicCancellationToken;

namespace Core.Tools.TimeoutHelpers
{
    public interface ITaskCompletionSourceService
    {
        TaskCompletionSource<T> CreateSource<T>();

        /// <summary>
        /// Yields a bool rather than the T, so callers get an outcome flag from the wait, not the
        /// result.
        /// </summary>
        Task<bool> WaitForTaskCompletionSourceWithTimeout<T>(TaskCompletionSource<T> taskCompletionSource,
            TimeSpan timeout, ICancellationToken cancellationToken);

        bool TrySetResultForSource<T>(TaskCompletionSource<T> taskCompletionSource,
            T result);
    }
}
