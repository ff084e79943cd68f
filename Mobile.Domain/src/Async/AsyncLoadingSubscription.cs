/*
 * Turns a loading-status provider into a Task that completes when loading is over, or is cancelled
 * through the given token. The status is checked once in the constructor, so the task is already
 * complete if nothing is loading. Every change is checked again afterwards. Whichever outcome
 * comes first cleans up both subscriptions, and the Try* calls make the later one a no-op.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Async
{
    [PublicAPI]
    public class AsyncLoadingSubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly ILoadingStatusProvider _loadingStatusProvider;
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        public AsyncLoadingSubscription(ILoadingStatusProvider loadingStatusProvider, CancellationToken cancellationToken)
        {
            _loadingStatusProvider = loadingStatusProvider;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);

            _loadingStatusProvider.IsLoadingChanged += OnIsLoadingChanged;
            // Initial check; without it, a provider that is already idle would never raise a
            // change and the task would never finish.
            OnIsLoadingChanged();
        }

        public Task Task => _taskCompletionSource.Task;

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        private void OnIsLoadingChanged()
        {
            // A change that still reports loading keeps the subscription alive.
            if (_loadingStatusProvider.IsLoading)
            {
                return;
            }

            CleanUp();

            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// Drops the provider's reference to this object and the token callback, so after
        /// completion or cancellation nothing keeps it alive.
        /// </summary>
        private void CleanUp()
        {
            _loadingStatusProvider.IsLoadingChanged -= OnIsLoadingChanged;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
