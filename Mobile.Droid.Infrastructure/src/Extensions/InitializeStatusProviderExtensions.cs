/*
 * Waits until a provider reports that it is initialized, then runs an action on the main thread
 * through the resolved dispatcher. The wait is logged, and cancellation of the dispatch is logged
 * rather than thrown.
 */
using System;
using System.Threading;
using Core.Tools.Application;
using Core.Tools.Application.InitializeStatus;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;

namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class InitializeStatusProviderExtensions
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(InitializeStatusProviderExtensions));

        /// <summary>
        /// Because this is async void, the caller returns at the first await and gets no task to
        /// observe. The token cancels only the dispatch, not the wait on Initialized, and only
        /// OperationCanceledException is caught.
        /// </summary>
        public static async void ExecuteInMainThreadWhenInitialized(
            this IInitializedStatusProvider initializedStatusProvider,
            Action action,
            CancellationToken cancellationToken)
        {
            _logger.Info($"Begin waiting for initialization of {initializedStatusProvider.GetType().Name}");
            await initializedStatusProvider.Initialized;
            _logger.Info($"End waiting for initialization of {initializedStatusProvider.GetType().Name}");

            // The dispatcher is resolved only after initialization has completed, not when the
            // call starts.
            var mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();
            try
            {
                await mainThreadDispatcher.ExecuteAsync(
                    action,
                    DispatcherPriority.NormalButWaitUntilUiIsReady,
                    cancellationToken);
            }
            catch (OperationCanceledException)
            {
                _logger.Warn("Task has been canceled");
            }
        }
    }
}
