/*
 * Inbound pipeline message that moves PipelineManager to Connected and carries the remote end
 * point.
 */
using Mobile.Connection.Connection;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class ConnectedMessage : IInboundPipelineMessage
    {
        public ConnectedMessage(ConnectionEndPoint remoteEndPoint)
        {
            RemoteEndPoint = remoteEndPoint;
        }

        public ConnectionEndPoint RemoteEndPoint { get; }
    }
}
