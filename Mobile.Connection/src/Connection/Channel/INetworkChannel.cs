namespace Mobile.Connection.Connection.Channel
{
    /// <summary>
    /// The socket end of a pipeline: takes the messages that passed every outbound handler.
    /// </summary>
    public interface INetworkChannel
    {
        void HandleOutboundStream(IOutboundPipelineMessage message);
    }
}
