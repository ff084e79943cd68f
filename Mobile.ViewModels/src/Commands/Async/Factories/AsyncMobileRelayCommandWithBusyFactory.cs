/*
 * Creates busy-gated relay commands, all sharing the one injected busy-operation factory. Each
 * call returns a new command, which the caller must dispose.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Commands.Async.Factories
{
    [Export(typeof(IAsyncMobileRelayCommandWithBusyFactory))]
    public class AsyncMobileRelayCommandWithBusyFactory : IAsyncMobileRelayCommandWithBusyFactory
    {
        private readonly IBusyAsyncOperationFactory _busyAsyncOperationFactory;

        public AsyncMobileRelayCommandWithBusyFactory(IBusyAsyncOperationFactory busyAsyncOperationFactory)
        {
            _busyAsyncOperationFactory = busyAsyncOperationFactory;
        }

        public IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction, Func<bool> canExecute, bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            return new AsyncMobileRelayCommandWithBusy(_busyAsyncOperationFactory, executeAction, canExecute, defaultCanExecuteValueBeforeCalculationInMainThread);
        }

        public IAsyncMobileRelayCommandWithBusy Create(Func<Task> executeAction)
        {
            // A null predicate is treated as true by CanExecuteImpl, so the command is enabled
            // whenever it is not busy. The flag is passed as true.
            return Create(executeAction, null, true);
        }
    }
}
