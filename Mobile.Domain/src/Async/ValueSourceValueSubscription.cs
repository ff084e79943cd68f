/*
 * Produces a Task<bool> that completes with true once a value source's Value equals the value
 * being waited for, or is cancelled by a public token. The value is compared on each Invalidated
 * event and once at construction, so a value that already matches completes the task at once.
 * Whichever outcome comes first unsubscribes both handlers, and the Try* calls make the other
 * outcome a no-op.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Async
{
    public class ValueSourceValueSubscription<T>
    {
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        private readonly IValueSource<T> _valueSource;
        private readonly T _waitingValue;

        public ValueSourceValueSubscription(IValueSource<T> valueSource, T waitingValue,
                                            IPublicCancellationToken cancellationToken)
        {
            _valueSource = valueSource;
            _waitingValue = waitingValue;
            _cancellationToken = cancellationToken;
            _taskCompletionSource = new TaskCompletionSource<bool>();

            _valueSource.Invalidated += CheckForWaitingValue;
            _cancellationToken.Canceled += CheckForCancellation;

            // Cancellation is checked before the value, so an already-cancelled token wins even if
            // the value already matches.
            CheckForCancellation();
            CheckForWaitingValue();
        }

        public Task Task => _taskCompletionSource.Task;

        private void CheckForCancellation()
        {
            if (!_cancellationToken.IsCanceled)
            {
                return;
            }

            Cleanup();
            _taskCompletionSource.TrySetCanceled();
        }

        private void CheckForWaitingValue()
        {
            // Uses object.Equals, so null equals null and value types compare by value after
            // boxing. For example, waiting for false on a bool source completes as soon as Value
            // is false.
            if (!Equals(_valueSource.Value, _waitingValue))
            {
                return;
            }


            Cleanup();
            _taskCompletionSource.TrySetResult(true);
        }

        private void Cleanup()
        {
            _valueSource.Invalidated -= CheckForWaitingValue;
            _cancellationToken.Canceled -= CheckForCancellation;
        }
    }
}
