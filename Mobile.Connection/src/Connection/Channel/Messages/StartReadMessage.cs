/*
 * Outbound pipeline message without data; only its type carries meaning.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class StartReadMessage : IOutboundPipelineMessage
    {
        public StartReadMessage()
        {
        }
    }
}
