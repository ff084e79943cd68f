/*
 * Runs an async callback so that only the most recent start is left uncancelled. Each start
 * cancels the previous run's token and creates a new one. onComplete runs only when the awaited
 * callback task finishes without throwing. Cancellation exceptions are caught and end the run
 * without rethrowing. IsCompleted is updated in each run's finally.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Async
{
    [Export(typeof(ISingularAsyncOperation), InstanceKind.PerDependency)]
    public class SingularAsyncOperation : ISingularAsyncOperation
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SingularAsyncOperation));
        private readonly Func<object, IPublicCancellationToken, Task> _asyncCallback;
        private readonly string _operationName;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Holds the task of the most recent start; every run's finally reads whatever task is here
        /// at that moment.
        /// </summary>
        private Task _lastCallbackTask;
        private IPrivateCancellationToken _privateCancellationToken;

        public SingularAsyncOperation(string operationName, Func<object, IPublicCancellationToken, Task> asyncCallback,
                                      IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _operationName = operationName;
            _asyncCallback = asyncCallback;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;

            // Created up front so that Cancel and Dispose have a token to cancel even before the
            // first start.
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
        }

        /// <summary>
        /// Fire-and-forget entry point: being async void, callers cannot await it or observe its
        /// exceptions through a task.
        /// </summary>
        public async void Start(object state = null, Action onComplete = null)
        {
            await StartAsync(state, onComplete);
        }

        public void Cancel()
        {
            _privateCancellationToken.TryCancel();
        }

        public bool IsCompleted { get; private set; }

        internal async Task StartAsync(object state = null, Action onComplete = null)
        {
            _logger.Info($"Starting '{_operationName}'");

            // Cancels the previous run, if any, before replacing its token, so that run sees
            // cancellation through its public token.
            _privateCancellationToken.TryCancel();
            _privateCancellationToken = _privateCancellationTokenFactory.Create();
            // Keeps this run's own token, because _privateCancellationToken may be replaced by a
            // later start before the catch runs.
            var currentCancellation = _privateCancellationToken;

            try
            {
                IsCompleted = false;
                _lastCallbackTask = _asyncCallback(state, _privateCancellationToken.PublicToken);

                await _lastCallbackTask;

                onComplete?.Invoke();
            }
            catch (OperationCanceledException)
            {
                // Cancels this run's token rather than the current field, so a newer run started
                // meanwhile is not cancelled.
                currentCancellation.TryCancel();
            }
            finally
            {
                // When the field is null (no callback task), the run counts as not completed.
                var isCompleted = _lastCallbackTask?.IsCompleted ?? false;
                IsCompleted = isCompleted;

                _logger.Info(isCompleted
                                 ? $"Finally '{_operationName}'"
                                 : $"Finally '{_operationName}'. Cancelled.");
            }
        }

        public void Dispose()
        {
            _privateCancellationToken.TryCancel();
        }
    }
}
