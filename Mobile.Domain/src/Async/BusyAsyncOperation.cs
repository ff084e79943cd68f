/*
 * Parameterless busy-guarded async operation, built by wrapping the parameterized version with an
 * object parameter. The parameter is always null and ignored. IsBusy and IsBusyChanged are
 * forwarded straight to the inner operation, so subscribers attach to its event.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public class BusyAsyncOperation : IBusyAsyncOperation
    {
        private readonly IBusyAsyncOperationWithParameter<object> _innerBusyAsyncOperationWithDummyParameter;

        public BusyAsyncOperation(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory,
                                  Func<Task> createTaskFunction)
        {
            _innerBusyAsyncOperationWithDummyParameter =
                busyAsyncOperationWithParameterFactory.Create<object>(_ => createTaskFunction());
        }

        public bool IsBusy => _innerBusyAsyncOperationWithDummyParameter.IsBusy;

        /// <summary>
        /// Returns false without running the task function when an earlier run is still in
        /// progress.
        /// </summary>
        public async Task<bool> TryStartAsync()
        {
            return await _innerBusyAsyncOperationWithDummyParameter.TryStartAsync(null);
        }

        public event Action IsBusyChanged
        {
            add => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged += value;
            remove => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged -= value;
        }
    }
}
