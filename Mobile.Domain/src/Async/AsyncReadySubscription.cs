/*
 * Turns an IReadyStatusProvider into a Task that completes when the provider becomes ready, or is
 * cancelled by the token. Callers go through WaitForReady, which resolves the already-cancelled
 * and already-ready cases without creating a subscription. The subscription object is then kept
 * alive only by its event handler and token registration, until CleanUp removes both.
 */
using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Async
{
    public class AsyncReadySubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly IReadyStatusProvider _readyStatusProvider;
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        /// <summary>
        /// Private so only WaitForReady can create it. Readiness has just been checked there, so no
        /// initial check is done here.
        /// </summary>
        private AsyncReadySubscription(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            _readyStatusProvider = readyStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);

            _readyStatusProvider.IsReadyChanged += CheckForCompletion;
        }

        private Task Task
        {
            get { return _taskCompletionSource.Task; }
        }

        public static Task WaitForReady(IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken)
        {
            // An already-cancelled token throws right away, as the method is not async, instead of
            // returning a cancelled task.
            if (cancellationToken.IsCancellationRequested)
                throw new TaskCanceledException();

            if (!readyStatusProvider.IsReady)
                return new AsyncReadySubscription(readyStatusProvider, cancellationToken).Task;

            return Task.CompletedTask;
        }

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// Ignores readiness changes to not ready; only the first change to ready completes the
        /// task.
        /// </summary>
        private void CheckForCompletion()
        {
            if (!_readyStatusProvider.IsReady)
                return;

            CleanUp();

            _taskCompletionSource.TrySetResult(null);
        }

        private void CleanUp()
        {
            _readyStatusProvider.IsReadyChanged -= CheckForCompletion;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
