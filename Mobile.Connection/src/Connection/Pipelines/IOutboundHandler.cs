/*
 * Processes one outbound pipeline message, with a context for passing messages on.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public interface IOutboundHandler
    {
        void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message);
    }
}
