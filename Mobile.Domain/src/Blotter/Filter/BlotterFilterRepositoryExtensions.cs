/*
 * Turns the repository's IsLoading flag and IsLoadingChanged event into an awaitable task. A
 * handler completes the task once loading is over, and a token registration cancels it. Both paths
 * unsubscribe the handler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Blotter.Filter
{
    public static class BlotterFilterRepositoryExtensions
    {
        /// <summary>Completes when the repository is not loading (at once if it is not); cancellation cancels the task.</summary>
        public static Task LoadingAsync(this IBlotterFilterRepository repository, IPublicCancellationToken cancellationToken)
        {
            if (!repository.IsLoading)
                return Task.CompletedTask;

            var completionSource = new TaskCompletionSource<bool>();
            // Declared as null first so the lambda can refer to itself and unsubscribe.
            Action onIsLoadingChanged = null;
            onIsLoadingChanged = () =>
            {
                // Events that leave IsLoading true are ignored, so only the change to not loading
                // completes the task.
                if (repository.IsLoading)
                    return;

                repository.IsLoadingChanged -= onIsLoadingChanged;
                completionSource.TrySetResult(true);
            };
            repository.IsLoadingChanged += onIsLoadingChanged;

            var token = cancellationToken?.SystemThreadingToken ?? CancellationToken.None;
            if (token.CanBeCanceled)
                token.Register(() =>
                {
                    repository.IsLoadingChanged -= onIsLoadingChanged;
                    // The TrySet calls tolerate both the handler and this callback firing;
                    // whichever runs first decides the outcome.
                    completionSource.TrySetCanceled(token);
                });

            return completionSource.Task;
        }
    }
}
