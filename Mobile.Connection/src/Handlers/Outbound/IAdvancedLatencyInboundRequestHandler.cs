/*
 * Marks an inbound latency request handler with no members beyond IInboundHandler.
 */
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Outbound
{
    public interface IAdvancedLatencyInboundRequestHandler : IInboundHandler
    {
    }
}
