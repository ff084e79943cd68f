/*
 * Marks an inbound pipeline handler type that adds no members to IInboundHandler.
 */
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Inbound
{
    public interface IBytesToProtoOrProtoMessageHandler : IInboundHandler
    {
    }
}
