/*
 * Turns a provider's loading flag into a task that finishes once loading stops, and unsubscribes
 * its handler on completion or on cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Extensions
{
    public static class LoadingStatusProviderExtensions
    {
        /// <summary>Completes when the provider is not loading (at once if it is not); cancellation cancels the task.</summary>
        public static Task LoadingAsync(this ILoadingStatusProvider provider, IPublicCancellationToken cancellationToken)
        {
            if (!provider.IsLoading)
                return Task.CompletedTask;

            var completionSource = new TaskCompletionSource<bool>();
            // Declared as null first so the lambda can refer to itself and unsubscribe.
            Action onIsLoadingChanged = null;
            onIsLoadingChanged = () =>
            {
                // A change that leaves the provider still loading keeps the wait going.
                if (provider.IsLoading)
                    return;

                provider.IsLoadingChanged -= onIsLoadingChanged;
                completionSource.TrySetResult(true);
            };
            provider.IsLoadingChanged += onIsLoadingChanged;

            // A null token means no cancellation, so nothing is registered.
            var token = cancellationToken?.SystemThreadingToken ?? CancellationToken.None;
            if (token.CanBeCanceled)
                token.Register(() =>
                {
                    provider.IsLoadingChanged -= onIsLoadingChanged;
                    // TrySet lets cancellation and a finished load race without throwing, and
                    // whichever comes first wins.
                    completionSource.TrySetCanceled(token);
                });

            return completionSource.Task;
        }
    }
}
