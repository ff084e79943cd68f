/*
 * Subscribes to a handler's MessageReceived event when constructed and raises Received only for
 * inbound messages of type T; all other messages are dropped without notice.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Inbound
{
    public class FinalInboundStreamMessageSubscription<T> : IMessageSubscription<T>
    {
        public FinalInboundStreamMessageSubscription(INotifyMessageReceived finalInboundHandler)
        {
            finalInboundHandler.MessageReceived += OnMessageReceived;
        }

        public event Action<T> Received;

        private void OnMessageReceived(IInboundPipelineMessage pipelineMessage)
        {
            if (pipelineMessage is T message)
                Received.Raise(message);
        }
    }
}
