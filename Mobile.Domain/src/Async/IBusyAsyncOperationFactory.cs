/*
 * Wraps a task-producing function into an IBusyAsyncOperation.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IBusyAsyncOperationFactory
    {
        IBusyAsyncOperation Create(Func<Task> createTaskFunction);
    }
}
