/*
 * Inbound message carrying a response or event object together with a command id, which is null
 * unless one is given.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class ReceivedResponseOrEventPipelineMessage : IInboundPipelineMessage
    {
        public ReceivedResponseOrEventPipelineMessage(object responseOrEvent, string cmdId = null)
        {
            CmdId = cmdId;
            ResponseOrEvent = responseOrEvent;
        }

        public object ResponseOrEvent { get; }

        public string CmdId { get; }
    }
}
