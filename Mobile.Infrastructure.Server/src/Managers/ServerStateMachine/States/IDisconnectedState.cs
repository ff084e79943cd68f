/*
 * Connection state that also reports why the connection was dropped.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public interface IDisconnectedState : IServerConnectionState
    {
        DisconnectReason DisconnectReason { get; }
    }
}
