/*
 * Gives server connection states a power-consuming main-thread timeout timer and the transition
 * used to switch states.
 */
namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    using Core.Tools.Threading.Timers.PowerConsuming;

    public interface IServerConnectionStateContext
    {
        IPowerConsumingMainThreadTimer TimeoutTimer { get; }

        IServerConnectionStateTransition Transition { get; }
    }
}
