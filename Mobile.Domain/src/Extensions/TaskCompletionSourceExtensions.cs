/*
 * Completes a TaskCompletionSource through the main-thread dispatcher, which is resolved from
 * RootResolver on every call, instead of on the calling thread.
 */
namespace Mobile.Domain.Extensions
{
    using System.Diagnostics;
    using System.Threading.Tasks;

    using Application;
    using Core.Tools.Threading;

    using Core.Tools.Cancellation;

    public static class TaskCompletionSourceExtensions
    {
        [DebuggerStepThrough]
        public static void SetResultInMainThread<T>(this TaskCompletionSource<T> taskCompletionSource, T result)
        {
            // The dispatcher task is discarded, so this method gives no signal of when SetResult
            // runs or whether it fails.
            RootResolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(
                    () => taskCompletionSource.SetResult(result),
                    DispatcherPriority.Synchronous,
                    PublicCancellationToken.None);
        }
    }
}
