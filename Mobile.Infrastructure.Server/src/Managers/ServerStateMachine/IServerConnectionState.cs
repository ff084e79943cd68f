/*
 * A server connection state exposes the ServerConnectionState value it stands for and a name, plus
 * Enter and Exit hooks.
 */
namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    using Domain.Connection;

    /// <summary>
    /// The state callbacks receiver.
    /// </summary>
    public interface IServerConnectionState
    {
        ServerConnectionState ConnectionState { get; }

        string Name { get; }

        void Enter();
        void Exit();
    }
}
