/*
 * A server request that fails on its own with a network error. Its constructor queues a
 * high-priority main-thread call that raises Complete, so handlers subscribed after construction
 * but before that call runs receive the result. Success is never raised.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    [Export(InstanceKind.Transient, typeof(DisconnectedSentRequest))]
    public sealed class DisconnectedSentRequest : IServerRequest
    {
        public event Action<OperationResultArgs> Complete;
        
        public event Action Success;

        public string ClientMessageId { get; }

        public DisconnectedSentRequest(IMainThreadDispatcher mainThreadDispatcher)
        {
            var connectionErrorResult = new OperationResultArgs(OperationResult.NetworkError);
            mainThreadDispatcher.ExecuteAsync(() => Complete.Raise(connectionErrorResult), DispatcherPriority.High, PublicCancellationToken.None);
        }
    }
}
