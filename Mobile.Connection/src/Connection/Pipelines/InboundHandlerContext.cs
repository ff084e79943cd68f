/*
 * Wraps one inbound handler as a link in a singly linked chain. Invoke runs the handler with this
 * context. The handler can then pass a message to the next link, or start a message at the head of
 * the pipeline's outbound chain.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    /// <summary>
    /// Context in the middle, we can send messages to the next handler or to another side of context in current direction
    /// </summary>
    internal class InboundHandlerContext : IInboundHandlerContext
    {
        private readonly IInboundHandler _myHandler;
        private readonly IPipeline _pipeline;
        /// <summary>
        /// Set by the pipeline when a later handler is appended; it stays null on the last link.
        /// </summary>
        private InboundHandlerContext _nextHandler;

        public InboundHandlerContext(IPipeline pipeline, IInboundHandler myHandler)
        {
            _pipeline = pipeline;
            _myHandler = myHandler;
        }

        public InboundHandlerContext NextHandler
        {
            set => _nextHandler = value;
        }

        public void SendInboundStream(IInboundPipelineMessage message)
        {
            // On the last link _nextHandler is null, so the message goes no further.
            _nextHandler?.Invoke(message);
        }
        
        public void SendOutboundStream(IOutboundPipelineMessage message)
        {
            _pipeline.SendOutboundStream(message);
        }

        public void Invoke(IInboundPipelineMessage message)
        {
            _myHandler.HandleInboundStream(this, message);
        }
        
        public override string ToString()
        {
            return _myHandler.ToString();
        }
    }
}
