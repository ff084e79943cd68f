/*
 * Creates server requests for a command id and final handler, or a request that represents the
 * disconnected state.
 */
using Mobile.Connection.Handlers.Inbound;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    public interface IServerRequestFactory
    {
        IServerRequest CreateServerRequest(string cmdId, IFinalInboundHandler finalHandler);

        IServerRequest CreateDisconnectedServerRequest();
    }
}
