/*
 * Outbound twin of the inbound context: it links one outbound handler into a chain and lets that
 * handler pass a message to the next link, or start an inbound message at the head of the
 * pipeline's inbound chain.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    /// <summary>
    /// Context in the middle, we can send messages to the next handler or to another side of context in current direction
    /// </summary>
    internal class OutboundHandlerContext : IOutboundHandlerContext
    {
        private readonly IOutboundHandler _myHandler;
        private readonly IPipeline _pipeline;
        /// <summary>
        /// Null until linked; in a built pipeline the last handler's link points at the
        /// network-channel context, which has no successor.
        /// </summary>
        private OutboundHandlerContext _nextHandler;

        public OutboundHandlerContext(IPipeline pipeline, IOutboundHandler myHandler)
        {
            _pipeline = pipeline;
            _myHandler = myHandler;
        }

        public OutboundHandlerContext NextHandler
        {
            set => _nextHandler = value;
        }

        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            _nextHandler?.Invoke(message);
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            _pipeline.SendInboundStream(message);
        }

        public void Invoke(IOutboundPipelineMessage message)
        {
            _myHandler.HandleOutboundStream(this, message);
        }

        public override string ToString()
        {
            return _myHandler.ToString();
        }
    }
}
