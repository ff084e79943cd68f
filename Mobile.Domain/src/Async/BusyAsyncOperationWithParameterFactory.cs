/*
 * Creates a new, independent busy operation for the given task function on every call.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Extensions;
using JetBrains.Annotations;

namespace Mobile.Domain.Async
{
    [UsedImplicitly]
    public class BusyAsyncOperationWithParameterFactory : IBusyAsyncOperationWithParameterFactory
    {
        public IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction)
        {
            return new BusyAsyncOperationWithParameter<TParameter>(createTaskFunction);
        }
    }
}
