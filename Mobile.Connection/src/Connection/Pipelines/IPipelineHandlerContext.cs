/*
 * Lets a handler send a message onward in either the inbound or the outbound direction.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public interface IPipelineHandlerContext
    {
        void SendInboundStream(IInboundPipelineMessage message);

        void SendOutboundStream(IOutboundPipelineMessage message);
    }
}
