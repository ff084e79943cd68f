/*
 * Outbound message built by PipelineManager.SendRequest; CmdId is null for ping requests and is
 * otherwise the generated command id.
 */
namespace Mobile.Connection.Connection.Channel.Messages
{
    public class SendRequestMessage : IOutboundPipelineMessage
    {
        public SendRequestMessage(object protoRequest, string cmdId = null)
        {
            CmdId = cmdId;
            ProtoRequest = protoRequest;
        }

        public object ProtoRequest { get; }

        public string CmdId { get; }
    }
}
