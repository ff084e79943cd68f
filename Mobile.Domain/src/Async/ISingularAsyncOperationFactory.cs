/*
 * Creates a named ISingularAsyncOperation from a callback. The second overload's callback also
 * takes an object, matching the state parameter of Start.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface ISingularAsyncOperationFactory
    {
        ISingularAsyncOperation Create(string operationName, Func<IPublicCancellationToken, Task> asyncCallback);

        ISingularAsyncOperation Create(string operationName, Func<object, IPublicCancellationToken, Task> asyncCallback);
    }
}
