/*
 * Produces a Task that completes on the next Updated event raised after construction, or is
 * cancelled by the token. No initial check is made, so any update at all, even an earlier-pending
 * one, counts only once it is raised after the subscription exists.
 */
using System.Threading;
using System.Threading.Tasks;
using Mobile.Domain.Equality;

namespace Mobile.Domain.Async
{
    public class AsyncUpdatedSubscription
    {
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly INotifyUpdated _notifyUpdatedItem;
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        public AsyncUpdatedSubscription(INotifyUpdated notifyUpdatedItem, CancellationToken cancellationToken)
        {
            _notifyUpdatedItem = notifyUpdatedItem;
            _cancellationTokenRegistration = cancellationToken.Register(OnCancel);

            _notifyUpdatedItem.Updated += OnItemUpdated;
        }

        public Task Task => _taskCompletionSource.Task;

        private void OnCancel()
        {
            CleanUp();
            _taskCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// Completes on the first update regardless of content, then unsubscribes so later updates
        /// are ignored.
        /// </summary>
        private void OnItemUpdated()
        {
            CleanUp();
            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// Removes both the event handler and the token registration, so either outcome releases
        /// the other one.
        /// </summary>
        private void CleanUp()
        {
            _notifyUpdatedItem.Updated -= OnItemUpdated;
            _cancellationTokenRegistration.Dispose();
        }
    }
}
