/*
 * Builds singular async operations from a name and a callback through the injected creation
 * delegate. The overload without a state parameter wraps the callback in a lambda that drops the
 * state argument, so both overloads reach the same delegate.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Async
{
    [Export(typeof(ISingularAsyncOperationFactory))]
    public class SingularAsyncOperationFactory : ISingularAsyncOperationFactory
    {
        private readonly Func<string, Func<object, IPublicCancellationToken, Task>, ISingularAsyncOperation>
            _factory;

        public SingularAsyncOperationFactory(
            Func<string, Func<object, IPublicCancellationToken, Task>, ISingularAsyncOperation> factory)
        {
            _factory = factory;
        }

        public ISingularAsyncOperation Create(string operationName,
                                              Func<IPublicCancellationToken, Task> asyncCallback)
        {
            // Adapts the token-only callback to the state-and-token shape; the state passed at
            // Start is ignored.
            return _factory(operationName, (_, token) => asyncCallback(token));
        }

        public ISingularAsyncOperation Create(string operationName,
                                              Func<object, IPublicCancellationToken, Task> asyncCallback)
        {
            return _factory(operationName, asyncCallback);
        }
    }
}
