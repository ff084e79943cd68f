/*
 * Turns a deferred exchanger into an awaitable conversion that waits on change notices until a
 * rate is available or the token is canceled. A private listener turns each notice into a
 * completed task, and the loop checks CanExchange again after each one. The finally block always
 * removes the listener, so it never outlives the call.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    public static class DeferExchangerExtensions
    {
        /// <summary>
        /// Exchanges the value once the exchanger has a rate. Null when the token is canceled first.
        /// </summary>
        public static async Task<decimal?> ExchangeAsync(this IDeferExchanger exchanger, decimal value,
            IPublicCancellationToken cancellationToken)
        {
            if (!exchanger.CanExchange)
            {
                var listener = new CanExchangeListener();
                exchanger.ChangedEvent.AddListener(listener);
                try
                {
                    // Cancellation completes the pending task with false so that the await wakes
                    // up and the loop can see IsCanceled.
                    using (cancellationToken.Register(() => listener.Completion.TrySetResult(false)))
                    {
                        // The condition is checked again after every wake-up, because a change
                        // notice does not by itself mean a rate has become available.
                        while (!exchanger.CanExchange && !cancellationToken.IsCanceled)
                        {
                            await listener.Next();
                        }
                    }
                }
                finally
                {
                    exchanger.ChangedEvent.RemoveListener(listener);
                }
            }

            // A rate that is already available wins even when the token was canceled.
            return exchanger.CanExchange ? exchanger.Exchange(value) : (decimal?)null;
        }

        private sealed class CanExchangeListener : IDeferExchangerChangedListener
        {
            public TaskCompletionSource<bool> Completion { get; private set; } = new TaskCompletionSource<bool>();

            public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
            {
                Completion.TrySetResult(true);
            }

            public Task Next()
            {
                // Once the current task has completed, a fresh source is swapped in for the next
                // notice, so a notice that arrived before Next was called is still seen.
                var task = Completion.Task;
                if (task.IsCompleted)
                {
                    Completion = new TaskCompletionSource<bool>();
                }

                return task;
            }
        }
    }
}
