/*
 * Placeholder starting state that reports Disconnected and does nothing on Enter or Exit, so
 * leaving it has no side effects.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    public class DummyInitialState
        : IServerConnectionState
    {
        public ServerConnectionState ConnectionState => ServerConnectionState.Disconnected;

        public string Name => "DummyInitialState";

        public void Enter()
        {
        }

        public void Exit()
        {
        }
    }
}
