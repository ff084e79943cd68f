/*
 * Initialize keeps one task from RunInitializationAsync, which awaits the overridable
 * InitializeAsync and only then sets IsInitialized, so the flag means a run completed rather than
 * merely started.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;

namespace Mobile.Domain.Services.Files
{
    /// <summary>
    /// Runs InitializeAsync once, however often Initialize is called; a cancelled or failed run is
    /// started again by the next call.
    /// </summary>
    public abstract class AsyncInitializationObject : IAsyncInitializationObject
    {
        private Task _initializationTask;

        public bool IsInitialized { get; private set; }

        public Task Initialize(IPublicCancellationToken cancellationToken)
        {
            // A run that is still pending or has succeeded is handed back as is, so every caller
            // awaits the same task.
            if (_initializationTask == null || _initializationTask.IsCanceled || _initializationTask.IsFaulted)
            {
                _initializationTask = RunInitializationAsync(cancellationToken);
            }

            return _initializationTask;
        }

        protected virtual Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private async Task RunInitializationAsync(IPublicCancellationToken cancellationToken)
        {
            await InitializeAsync(cancellationToken);
            // Reached only when InitializeAsync neither throws nor is cancelled.
            IsInitialized = true;
        }
    }
}
