/*
 * Holds two ordered chains of handler contexts, one inbound and one outbound, and feeds messages
 * into the head of each. Adding a handler appends a context and links the previous tail to it. The
 * outbound tail is followed by a context that wraps the network channel, so outbound messages that
 * pass every handler reach the channel. A context's cross-direction send re-enters the other chain
 * at its first handler.
 */
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    /// <summary>
    /// The center of the pipeline, where middleware processes the incoming and outcoming messages
    /// </summary>
    public sealed class Pipeline : IPipeline
    {
        private readonly LinkedList<InboundHandlerContext> _inboundStreamContexts = new LinkedList<InboundHandlerContext>();
        private readonly ILogger _logger;
        private readonly LinkedList<OutboundHandlerContext> _outboundStreamContexts = new LinkedList<OutboundHandlerContext>();
        /// <summary>
        /// Terminal outbound link; it is null until SetNetworkChannel runs and is copied into every
        /// outbound context added afterwards.
        /// </summary>
        private OutboundHandlerContext _channelHandlerContext;
        private INetworkChannel _networkChannel;

        public Pipeline(ILogger logger)
        {
            _logger = logger;
        }

        public void SetNetworkChannel(INetworkChannel networkChannel)
        {
            _networkChannel = networkChannel;
            _channelHandlerContext = new OutboundHandlerContext(this, new NetworkChannelAsOutboundHandler(_networkChannel));
            
            // Only the current tail is relinked, since earlier contexts already point at their
            // successors. At least one outbound handler must exist here, because Last is null on
            // an empty list.
            _outboundStreamContexts.Last.Value.NextHandler = _channelHandlerContext;
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            // Both Send methods start at the first context and need a non-empty chain, because
            // First is null on an empty list.
            _outboundStreamContexts.First.Value.Invoke(message);
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            _inboundStreamContexts.First.Value.Invoke(message);
        }

        public void AddOutboundStreamHandler(IOutboundHandler handler)
        {
            // Pointing the new context at the channel makes it the end of the chain until another
            // handler is appended after it.
            var newHandlerContext = new OutboundHandlerContext(this, handler) {NextHandler = _channelHandlerContext};
            var lastNode = _outboundStreamContexts.Last;
            var handlerName = handler.GetType().Name;
            if (lastNode != null)
            {
                _logger.Debug("Added outboundStream handler " + handlerName);
                lastNode.Value.NextHandler = newHandlerContext;
            }
            else
            {
                _logger.Debug("Added outboundStream handler " + handlerName);
            }
            _outboundStreamContexts.AddLast(newHandlerContext);
        }

        public void AddInboundStreamHandler(IInboundHandler handler)
        {
            var newHandlerContext = new InboundHandlerContext(this, handler);
            var lastNode = _inboundStreamContexts.Last;
            var handlerName = handler.GetType().Name;
            if (lastNode != null)
            {
                _logger.Debug("Added inboundStream handler " + handlerName);
                lastNode.Value.NextHandler = newHandlerContext;
            }
            else
            {
                _logger.Debug("Added inboundStream handler " + handlerName);
            }
            _inboundStreamContexts.AddLast(newHandlerContext);
        }

        public override string ToString()
        {
            return $"OutboundStream [{string.Join(", ", _outboundStreamContexts)}], InboundStream [{string.Join(", ", _inboundStreamContexts)}]";
        }

        /// <summary>
        /// Adapts the channel to the outbound handler shape. It ignores the context and calls
        /// nothing further, so the outbound chain ends here.
        /// </summary>
        private class NetworkChannelAsOutboundHandler : IOutboundHandler
        {
            private readonly INetworkChannel _networkChannel;

            public NetworkChannelAsOutboundHandler(INetworkChannel networkChannel)
            {
                _networkChannel = networkChannel;
            }

            public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
            {
                _networkChannel.HandleOutboundStream(message);
            }
        }
    }
}
