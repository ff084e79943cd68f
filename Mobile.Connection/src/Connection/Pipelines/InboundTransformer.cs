/*
 * Inbound handler that replaces each TMessage with the sequence Transform returns and forwards the
 * items to the next handler in order. An empty sequence drops the message, and other message types
 * pass through untouched via the base class.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    /// <summary>
    /// Describes custom logic for possible actions with incoming messages
    /// </summary>
    public abstract class InboundTransformer<TMessage> : InboundHandler<TMessage> where TMessage : class, IInboundPipelineMessage
    {
        protected abstract System.Collections.Generic.IEnumerable<IInboundPipelineMessage> Transform(TMessage message);

        protected override void HandleInboundStream(IInboundHandlerContext context, TMessage message)
        {
            foreach (var transformMessage in Transform(message))
            {
                context.SendInboundStream(transformMessage);
            }
        }
    }
}
