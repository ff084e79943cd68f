/*
 * Outbound pipeline message asking the pipeline to connect to the given remote end point.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class ConnectToEndPointMessage : IOutboundPipelineMessage
    {
        public ConnectToEndPointMessage(ConnectionEndPoint remoteEndPoint)
        {
            RemoteEndPoint = remoteEndPoint;
        }

        public ConnectionEndPoint RemoteEndPoint { get; }
    }
}
