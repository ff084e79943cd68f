/*
 * Ends the inbound pipeline: each message that reaches it is raised through MessageReceived
 * instead of being forwarded. On<T> returns the subscription stored for T in a map keyed by type.
 * When none is stored, it builds one with this handler as its source.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Inbound
{
    [Export(InstanceKind.Transient, typeof(IFinalInboundHandler))]
    public sealed class FinalInboundHandler : IFinalInboundHandler, INotifyMessageReceived
    {
        /// <inheritdoc />
        public event Action<IInboundPipelineMessage>? MessageReceived;

        /// <inheritdoc />
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            MessageReceived?.Raise(message);
        }

        /// <inheritdoc />
        public IMessageSubscription<T> On<T>()
        {
            return (IMessageSubscription<T>) _serverResponsesMap.GetOrCreateItem(
                typeof(T), () => new FinalInboundStreamMessageSubscription<T>(this));
        }

        private readonly Dictionary<Type, object> _serverResponsesMap = new();
    }
}
