/*
 * Outbound pipeline message without data, sent by PipelineManager.Disconnect.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class DisconnectMessage : IOutboundPipelineMessage
    {
        public DisconnectMessage()
        {
        }
    }
}
