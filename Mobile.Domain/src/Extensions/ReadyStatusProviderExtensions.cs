/*
 * Helpers for waiting on an IReadyStatusProvider. InvokeOnceWhenReady is the core: it runs an
 * action at once if the provider is ready, or on the next IsReadyChanged event otherwise. The
 * ReadyAsync variants build tasks on top of it.
 */
namespace Mobile.Domain.Extensions
{
    using System;
    using System.Threading;

    using Application.Ready;

    public static class ReadyStatusProviderExtensions
    {
        /// <summary>
        /// When the provider is already ready, the action runs synchronously on the calling thread,
        /// even if the token is already cancelled. Otherwise it runs once, on the first
        /// IsReadyChanged raise, without checking IsReady again.
        /// </summary>
        public static void InvokeOnceWhenReady(this IReadyStatusProvider readyStatusProvider, Action action, CancellationToken cancellationToken = default)
        {
            if (readyStatusProvider.IsReady)
            {
                action();
                return;
            }

            // Declared before the local functions so that both can capture it; it is assigned only
            // after Register returns.
            CancellationTokenRegistration registration = default;
            void Unsubscribe()
            {
                // ReSharper disable once AccessToModifiedClosure
                readyStatusProvider.IsReadyChanged -= ReadyStatusChangedHandler;
                registration.Dispose();
            }

            // Subscribing before registering matters: on an already-cancelled token, Register runs
            // the callback at once, which removes the handler just added and disposes a
            // still-default registration, which does nothing.
            readyStatusProvider.IsReadyChanged += ReadyStatusChangedHandler;
            registration = cancellationToken.Register(CancellationRequestedUnsubscribe);

            void ReadyStatusChangedHandler()
            {
                Unsubscribe();
                action();
            }

            // Cancellation only detaches the handler; the action is never run.
            void CancellationRequestedUnsubscribe()
            {
                readyStatusProvider.IsReadyChanged -= ReadyStatusChangedHandler;
                registration.Dispose();
            }
        }

        public static bool IsNotReady(this IReadyStatusProvider readyStatusProvider)
        {
            return !readyStatusProvider.IsReady;
        }

        public static void ThrowInvalidOperationExceptionIfNotReady(this IReadyStatusProvider readyStatusProvider, string providerName)
        {
            if (readyStatusProvider.IsReady)
            {
                return;
            }

            throw new InvalidOperationException($"{providerName} is not Ready");
        }

        /// <summary>
        /// Completes when the provider is ready (at once if it already is); cancellation cancels the task.
        /// </summary>
        public static System.Threading.Tasks.Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, CancellationToken cancellationToken = default)
        {
            var completionSource = new System.Threading.Tasks.TaskCompletionSource<bool>();
            // If the provider is already ready, TrySetResult runs first, so a token that is also
            // cancelled cannot cancel the finished task. Otherwise whichever of readiness and
            // cancellation comes first wins, and the other Try call does nothing.
            readyStatusProvider.InvokeOnceWhenReady(() => completionSource.TrySetResult(true), cancellationToken);
            if (cancellationToken.CanBeCanceled)
                cancellationToken.Register(() => completionSource.TrySetCanceled(cancellationToken));
            return completionSource.Task;
        }

        public static System.Threading.Tasks.Task ReadyAsync(this IReadyStatusProvider readyStatusProvider, Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // A null token wrapper means the wait can never be cancelled.
            return readyStatusProvider.ReadyAsync(cancellationToken?.SystemThreadingToken ?? CancellationToken.None);
        }

        /// <summary>
        /// Completes when the provider is ready or the timeout has passed, whichever comes first;
        /// the caller reads IsReady to tell which.
        /// </summary>
        public static async System.Threading.Tasks.Task ReadyAsyncWithTimeout(this IReadyStatusProvider readyStatusProvider, TimeSpan timeout,
            Core.Tools.Cancellation.IPublicCancellationToken cancellationToken)
        {
            var token = cancellationToken?.SystemThreadingToken ?? CancellationToken.None;
            // WhenAny does not throw when a task is cancelled, so the next line turns cancellation
            // into an OperationCanceledException.
            await System.Threading.Tasks.Task.WhenAny(readyStatusProvider.ReadyAsync(token),
                System.Threading.Tasks.Task.Delay(timeout, token));
            token.ThrowIfCancellationRequested();
        }
    }
}
