/*
 * Generic factory: the argument type of createTaskFunction fixes TParameter of the returned
 * operation.
 */
using Core.Tools.Extensions;
using JetBrains.Annotations;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IBusyAsyncOperationWithParameterFactory
    {
        IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction);
    }
}
