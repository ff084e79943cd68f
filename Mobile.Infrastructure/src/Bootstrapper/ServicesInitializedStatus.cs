/*
 * A single process-wide signal: the Initialized task completes once MarkAsInitialized is called.
 */
using System.Threading.Tasks;
using Core.Tools.Application.InitializeStatus;

namespace Mobile.Infrastructure.Bootstrapper
{
    public class ServicesInitializedStatus : IInitializedStatusProvider
    {
        public static readonly ServicesInitializedStatus Instance = new ServicesInitializedStatus();

        private static readonly TaskCompletionSource<object> _taskCompletionSource =
            new TaskCompletionSource<object>();

        private ServicesInitializedStatus()
        {
        }

        public Task Initialized => _taskCompletionSource.Task;

        public static void MarkAsInitialized()
        {
            // SetResult throws InvalidOperationException if the task is already complete, so this
            // must be called only once.
            _taskCompletionSource.SetResult(null);
        }
    }
}
