/*
 * Moves inbound pipeline messages onto the main thread in batches. HandleInboundStream queues each
 * message with its context under a lock. It schedules InvokeCallbacks on the dispatcher only when
 * no run is pending, which _wasScheduled records. InvokeCallbacks takes the whole queue at once,
 * resets the flag and forwards the messages in arrival order. A message that arrives after that
 * reset schedules a new run.
 */
using System.Collections.Generic;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Pipelines;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.Connection.Handlers.Inbound
{
    public class DispatchToMainThreadHandler : IInboundHandler
    {
        public DispatchToMainThreadHandler(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <inheritdoc />
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            lock (_responses)
            {
                var dispatcherHandlerContext = new DispatcherHandlerContext(context, message);
                _responses.Add(dispatcherHandlerContext);
                // A run is already pending and will pick up this message, so no second dispatch is
                // queued.
                if (_wasScheduled)
                {
                    return;
                }

                _wasScheduled = true;
            }

            // This call is made outside the lock. The returned task is discarded, so this method
            // does not wait for delivery.
            _ = _mainThreadDispatcher.ExecuteAsync(InvokeCallbacks, DispatcherPriority.Normal,
                PublicCancellationToken.None);
        }

        private IList<DispatcherHandlerContext> DequeueResponses()
        {
            DispatcherHandlerContext[] result;
            lock (_responses)
            {
                result = _responses.ToArray();
                _responses.Clear();
                // The flag is reset inside the same lock as the clear, so a message added
                // afterwards sees false and schedules its own run rather than waiting in the list.
                _wasScheduled = false;
            }

            return result;
        }

        private void InvokeCallbacks()
        {
            var responses = DequeueResponses();
            if (responses.Count == 0)
            {
                return;
            }

            foreach (var item in responses)
            {
                var context = item.PipelineHandlerContext;
                var message = item.PipelineMessage;
                context.SendInboundStream(message);
            }
        }

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly List<DispatcherHandlerContext> _responses = new();
        private bool _wasScheduled;

        /// <summary>
        /// Pairs each message with the context it arrived on, so that it is forwarded through that
        /// same context.
        /// </summary>
        private struct DispatcherHandlerContext
        {
            public DispatcherHandlerContext(
                IPipelineHandlerContext pipelineHandlerContext,
                IInboundPipelineMessage pipelineMessage)
            {
                PipelineHandlerContext = pipelineHandlerContext;
                PipelineMessage = pipelineMessage;
            }

            public IPipelineHandlerContext PipelineHandlerContext { get; }

            public IInboundPipelineMessage PipelineMessage { get; }
        }
    }
}
