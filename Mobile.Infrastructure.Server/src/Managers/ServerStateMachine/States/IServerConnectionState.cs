/*
 * Contract for one state of the server connection state machine. It reports its ConnectionState
 * and Name, gets context and transition through Initialize, and handles enter, exit, authenticate
 * and disconnect.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public interface IServerConnectionState
	{
		ConnectionState ConnectionState { get; }
		string Name { get; }

		IServerConnectionStateTransition Transition { get; }
	    IServerConnectionStateContext Context { get; }

        void Initialize(IServerConnectionStateContext context, 
            IServerConnectionStateTransition serverConnectionStateTransition);
        void EnterState();
        void ExitState();
        void Authenticate ();
        void Disconnect (DisconnectReason reason);
    }
}
