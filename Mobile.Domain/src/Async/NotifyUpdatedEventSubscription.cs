/*
 * Produces a Task<bool> that completes with true on the next UpdatedEvent, or is cancelled by a
 * public cancellation token. The class is its own listener, and both subscriptions are removed by
 * whichever outcome comes first.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Equality;
using Mobile.Domain.Listeners;

namespace Mobile.Domain.Async
{
    public class NotifyUpdatedEventSubscription : IUpdatedEventListener
    {
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly INotifyUpdatedEvent _updatedEventSource;

        public NotifyUpdatedEventSubscription(INotifyUpdatedEvent updatedEventSource,
                                              IPublicCancellationToken cancellationToken)
        {
            _taskCompletionSource = new TaskCompletionSource<bool>();

            _updatedEventSource = updatedEventSource;
            _cancellationToken = cancellationToken;

            // Subscribes before checking the token, so an update cannot fall into a gap between
            // the check and the subscription.
            _updatedEventSource.UpdatedEvent.AddListener(this, true);
            _cancellationToken.Canceled += CheckForCancellation;

            // A token that was already cancelled before the Canceled subscription cancels the task
            // here and unsubscribes at once.
            CheckForCancellation();
        }

        public Task Task => _taskCompletionSource.Task;

        /// <summary>
        /// Any update completes the task; TrySetResult makes a late update after cancellation a
        /// no-op.
        /// </summary>
        public void OnUpdated()
        {
            Cleanup();
            _taskCompletionSource.TrySetResult(true);
        }

        private void CheckForCancellation()
        {
            if (!_cancellationToken.IsCanceled)
            {
                return;
            }

            Cleanup();
            _taskCompletionSource.TrySetCanceled();
        }

        private void Cleanup()
        {
            _updatedEventSource.UpdatedEvent.RemoveListener(this);
            _cancellationToken.Canceled -= CheckForCancellation;
        }
    }
}
