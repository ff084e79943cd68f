/*
 * Asks the outbound pipeline to request advanced latency information from the given host and port.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Handlers.Outbound
{
    public record AdvancedLatencyRequestMessage(string Host, int Port) : IOutboundPipelineMessage;
}
