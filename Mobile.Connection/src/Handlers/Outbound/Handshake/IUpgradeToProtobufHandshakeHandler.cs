/*
 * Marks the handshake handler, an IInboundHandler with no extra members.
 */
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    public interface IUpgradeToProtobufHandshakeHandler : IInboundHandler
    {
    }
}
