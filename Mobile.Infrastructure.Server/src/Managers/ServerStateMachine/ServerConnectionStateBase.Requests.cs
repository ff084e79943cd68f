/*
 * Base for the server connection states. Initialize stores the shared context and the transition
 * object that states use to switch, and the lifecycle and request methods do nothing by default,
 * so each state overrides only what it handles.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    public abstract partial class ServerConnectionStateBase : IServerConnectionState
    {
        protected ServerConnectionStateBase()
        {
        }

        public IServerConnectionStateContext Context { get; private set; }

        /// <summary>
        /// Must run before EnterState or any request, because the overriding states dereference
        /// Context and Transition.
        /// </summary>
        public void Initialize(IServerConnectionStateContext context, IServerConnectionStateTransition serverConnectionStateTransition)
        {
            Context = context;
            Transition = serverConnectionStateTransition;
        }

        public virtual void EnterState()
        {
        }

        public virtual void ExitState()
        {
        }

        public virtual void Authenticate()
        {
        }

        public virtual void Disconnect(DisconnectReason reason)
        {
        }
    }
}
