/*
 * Carries the body of the advanced latency HTTP response up the inbound pipeline.
 */
using Mobile.Connection.Connection.Channel;

namespace Mobile.Connection.Handlers.Outbound
{
    public record AdvancedLatencyResponseMessage(string ResponseBody) : IInboundPipelineMessage;
}
