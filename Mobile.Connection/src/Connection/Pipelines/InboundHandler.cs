/*
 * Base for inbound handlers that act on one message type: the public HandleInboundStream checks
 * the runtime type, passes a match to the typed abstract overload, and forwards any other message
 * unchanged to the next context.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public abstract class InboundHandler<TMessage> : IInboundHandler where TMessage : class, IInboundPipelineMessage
    {
        protected abstract void HandleInboundStream(IInboundHandlerContext context, TMessage message);

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            if (message is TMessage transformMessage)
            {
                HandleInboundStream(context, transformMessage);
            }
            else
            {
                context.SendInboundStream(message);
            }
        }
    }
}
