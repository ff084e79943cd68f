/*
 * Processes one inbound pipeline message, with a context for passing messages on.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public interface IInboundHandler
    {
        void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message);
    }
}
