/*
 * Creates parameterless busy operations, passing on the injected factory for the parameterized
 * operations they wrap.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public class BusyAsyncOperationFactory : IBusyAsyncOperationFactory
    {
        private readonly IBusyAsyncOperationWithParameterFactory _busyAsyncOperationWithParameterFactory;

        public BusyAsyncOperationFactory(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory)
        {
            _busyAsyncOperationWithParameterFactory = busyAsyncOperationWithParameterFactory;
        }

        public IBusyAsyncOperation Create(Func<Task> createTaskFunction)
        {
            return new BusyAsyncOperation(_busyAsyncOperationWithParameterFactory, createTaskFunction);
        }
    }
}
