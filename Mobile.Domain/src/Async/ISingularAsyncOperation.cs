/*
 * A startable, cancellable operation taking optional state and a completion callback. Dispose is
 * declared directly rather than through IDisposable.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface ISingularAsyncOperation
    {
        void Start(object state = null, Action onComplete = null);
        void Cancel();
        void Dispose();
        bool IsCompleted { get; }
    }
}
