/*
 * Lets callers hold dialogs back by taking a disposable token, and lets other code wait until
 * those tokens are released. PostponeDialogs adds a new Operation to a list shared by every caller
 * of this single-instance service and subscribes to its Disposed event. Disposing the token
 * completes its task and removes it from the list. PostponeFinished waits on the tasks of the
 * tokens held when it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Dialogs
{
    [Export(typeof(IDialogPostponeService), InstanceKind.SingleInstance)]
    public class DialogPostponeService : IDialogPostponeService
    {
        private readonly List<Operation> _operations = new List<Operation>();

        public async Task PostponeFinished()
        {
            // WhenAll enumerates the list at call time, so tokens taken afterwards are not
            // awaited; with no tokens held the task completes at once.
            await Task.WhenAll(_operations.Select(s => s.Task)).HandleCancellation();
        }

        public IDisposable PostponeDialogs()
        {
            var operation = new Operation();
            _operations.Add(operation);
            operation.Disposed += OnOperationDisposed;
            return operation;
        }

        private void OnOperationDisposed(Operation operation)
        {
            // The handler is detached before removal, so the service keeps no link to the
            // operation through its event.
            operation.Disposed -= OnOperationDisposed;
            _operations.Remove(operation);
        }

        private class Operation : IDisposable
        {
            public Task Task { get; }
            private readonly TaskCompletionSource<object> _taskCompletionSource;

            public event Action<Operation> Disposed;

            public Operation()
            {
                _taskCompletionSource = new TaskCompletionSource<object>();
                Task = _taskCompletionSource.Task;
            }

            public void Dispose()
            {
                // TrySetResult keeps a repeated Dispose from throwing on a task that is already
                // complete.
                _taskCompletionSource.TrySetResult(new object());
                Disposed.Raise(this);
            }
        }
    }
}
