/*
 * Marks the read-loop handler as an IInboundHandler with no extra members.
 */
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    public interface IReadLoopInboundHandler : IInboundHandler
    {
    }
}
