/*
 * A chain of inbound and outbound handlers bound to a network channel; messages can be sent in
 * either direction, and handlers can be added for each.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Connection.Pipelines
{
    public interface IPipeline
    {
        void SetNetworkChannel(INetworkChannel networkChannel);

        void SendOutboundStream(IOutboundPipelineMessage message);

        void SendInboundStream(IInboundPipelineMessage message);

        void AddOutboundStreamHandler(IOutboundHandler handler);

        void AddInboundStreamHandler(IInboundHandler handler);
    }
}
