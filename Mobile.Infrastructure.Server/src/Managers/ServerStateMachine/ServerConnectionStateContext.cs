/*
 * Singleton holder of what the connection states share: one transition object and one discrete
 * main-thread timer whose interval is set to 30 seconds when the context is created. Disposing the
 * context disposes that timer.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    [Export(InstanceKind.Singleton, typeof(IServerConnectionStateContext))]
    public class ServerConnectionStateContext : IServerConnectionStateContext
    {
        /// <summary>
        /// Applied once in the constructor as the shared timer's interval, so states using
        /// TimeoutTimer start with 30 seconds.
        /// </summary>
        private readonly TimeSpan _connectingTimeout = TimeSpan.FromSeconds(30);

        public ServerConnectionStateContext(
            IPowerConsumingMainThreadTimerFactory timerFactory,
            IServerConnectionStateTransition serverConnectionStateTransition)
        {
            Transition = serverConnectionStateTransition;

            TimeoutTimer = timerFactory.Create(ScheduleMode.Discrete);
            TimeoutTimer.Interval = _connectingTimeout;
        }

        public IPowerConsumingMainThreadTimer TimeoutTimer { get; }
        public IServerConnectionStateTransition Transition { get; }

        public void Dispose()
        {
            TimeoutTimer.Dispose();
        }
    }
}
