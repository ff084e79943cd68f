/*
 * Inbound pipeline message signalling authentication; it carries no data.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class AuthenticatedMessage : IInboundPipelineMessage
    {
        public AuthenticatedMessage()
        {
        }
    }
}
