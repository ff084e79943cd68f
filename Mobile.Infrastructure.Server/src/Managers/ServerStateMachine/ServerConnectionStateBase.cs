/*
 * Base for connection states: each state takes the shared timeout timer and transition object from
 * the context once, at construction, and overrides Enter and Exit, which do nothing by default.
 */
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    public abstract partial class ServerConnectionStateBase
        : IServerConnectionState
    {
        protected ServerConnectionStateBase(IServerConnectionStateContext context)
        {
            TimeoutTimer = context.TimeoutTimer;
            Transition = context.Transition;
        }

        protected IPowerConsumingMainThreadTimer TimeoutTimer { get; }
        /// <summary>
        /// The private setter is only used in the constructor.
        /// </summary>
        protected IServerConnectionStateTransition Transition { get; private set; }

        public abstract ServerConnectionState ConnectionState { get; }
        public abstract string Name { get; }

        public virtual void Enter()
        {
        }

        public virtual void Exit()
        {
        }
    }
}
