/*
 * Adds a busy gate to the dispatcher-based command. ExecuteImpl is wrapped in a busy operation.
 * While that operation is busy, CanExecuteForMainThread returns false, and every busy change
 * raises CanExecuteChanged so bound controls query the state again. Subclasses supply ExecuteImpl
 * and may override CanExecuteImpl.
 */
using Mobile.Domain.Async;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Async
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public abstract class AsyncMobileCommandWithBusyBase : AsyncMobileCommandBase, IAsyncMobileRelayCommand
    {
        private readonly IBusyAsyncOperation _busyAsyncOperation;

        protected AsyncMobileCommandWithBusyBase(IBusyAsyncOperationFactory busyAsyncOperationFactory, bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
            : base(defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            // The busy operation wraps ExecuteImpl, so execution goes only through TryStartAsync
            // below.
            _busyAsyncOperation = busyAsyncOperationFactory.Create(ExecuteImpl);
            _busyAsyncOperation.IsBusyChanged += BusyAsyncOperationOnIsBusyChanged;
        }

        /// <summary>
        /// Hides the base method with new; both forms end in the same dispatcher notification.
        /// </summary>
        public new void RaiseCanExecuteChanged()
        {
            base.RaiseCanExecuteChanged();
        }

        private void BusyAsyncOperationOnIsBusyChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected sealed override bool CanExecuteForMainThread()
        {
            // Busy is checked first, so CanExecuteImpl is not called while an execution is
            // running.
            return !_busyAsyncOperation.IsBusy && CanExecuteImpl();
        }

        protected sealed override async Task ExecuteForMainThread()
        {
            await _busyAsyncOperation.TryStartAsync();
        }

        protected abstract Task ExecuteImpl();
        protected virtual bool CanExecuteImpl()
        {
            return true;
        }

        public override void Dispose()
        {
            // Unsubscribes before base disposal releases the dispatcher, so later busy changes
            // raise no notifications.
            _busyAsyncOperation.IsBusyChanged -= BusyAsyncOperationOnIsBusyChanged;

            base.Dispose();
        }
    }
}
