/*
 * Wraps a queued action with a task that reports its outcome. The token registration cancels the
 * task as soon as the token fires, even while the action is still waiting in a queue.
 * ExecuteIfNotCanceled then disposes the registration, checks the token once more, and runs the
 * action; if the action throws, it logs the exception and faults the task. Subclasses can replace
 * the logging and react after a failure.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;

namespace Core.Tools.Callbacks
{
    /// <summary>
    /// An action queued for later that can be dropped by its token. Task completes when the
    /// action has run, is canceled when the token is canceled first, and faults with the action's
    /// exception.
    /// </summary>
    public class CancelableActionWithTask : ICancelableActionWithTask
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CancelableActionWithTask));

        private readonly TaskCompletionSource<object> _completionSource = new TaskCompletionSource<object>();
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenRegistration _registration;

        public CancelableActionWithTask(Action action, CancellationToken cancellationToken)
        {
            Action = action;
            _cancellationToken = cancellationToken;
            // The callback uses TrySetCanceled, so it has no effect if the task has already
            // completed.
            _registration = cancellationToken.Register(() => _completionSource.TrySetCanceled(cancellationToken));
        }

        public Task Task => _completionSource.Task;

        public Action Action { get; }

        public void ExecuteIfNotCanceled()
        {
            // Disposing the registration first means a cancellation that arrives while the action
            // runs can no longer mark the task as canceled.
            _registration.Dispose();

            if (_cancellationToken.IsCancellationRequested)
            {
                _completionSource.TrySetCanceled(_cancellationToken);
                return;
            }

            try
            {
                Action();
                _completionSource.TrySetResult(null);
            }
            catch (Exception exception)
            {
                LogException(exception);
                _completionSource.TrySetException(exception);
                // Runs only after the exception has been logged and the task has faulted.
                OnException();
            }
        }

        protected virtual void OnException()
        {
        }

        protected virtual void LogException(Exception exception)
        {
            _logger.Error(exception, "Queued action failed");
        }
    }
}
