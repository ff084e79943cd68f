/*
 * Inbound message without data; PipelineManager raises Disconnected with ConnectionBroken when it
 * arrives.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class DisconnectedMessage : IInboundPipelineMessage
    {
        public DisconnectedMessage()
        {
        }
    }
}
