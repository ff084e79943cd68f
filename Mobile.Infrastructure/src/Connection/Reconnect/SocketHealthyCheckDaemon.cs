/*
 * Checks the socket while the app is in the foreground. On activation, or at construction if the
 * app is already active, it sends a ProtoProxyPingReq when the communicator is ready and starts a
 * one-second timeout timer. A ProtoProxyPingRes stops the timer. If the timer ticks first, the
 * daemon asks for a reconnect with DisconnectReason.Timeout. Deactivation and the communicator's
 * NotReady event also stop the timer. Each activation sends a single ping.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Reconnect;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Server.Reconnect;

namespace Mobile.Infrastructure.Connection.Reconnect
{
    [Export(InstanceKind.SingleInstance, typeof (ISocketHealthyCheckDaemon))]
    public class SocketHealthyCheckDaemon : ISocketHealthyCheckDaemon
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IPowerConsumingMainThreadTimer _pingTimeoutTimer;
        private readonly IReconnectionService _reconnectionService;
        private readonly IServerCommunicator _serverCommunicator;

        public SocketHealthyCheckDaemon(IServerCommunicator serverCommunicator, IForegroundApplicationState foregroundApplicationState, IPowerConsumingMainThreadTimerFactory timerFactory,
            IReconnectionService reconnectionService)
        {
            _serverCommunicator = serverCommunicator;
            _foregroundApplicationState = foregroundApplicationState;
            _reconnectionService = reconnectionService;
            // The tick handler is passed to the factory, so Dispose removes it from Tick
            // explicitly.
            _pingTimeoutTimer = timerFactory.Create(OnPingTimeoutTick, 1.Seconds());
            
            _foregroundApplicationState.Activated += StartTimerIfNeeded;
            _foregroundApplicationState.Deactivated += StopTimer;
            _serverCommunicator.NotReady += StopTimer;
        
            _serverCommunicator.RegisterCallback<ProtoProxyPingRes>(OnProtoProxyPingRes);

            if (_foregroundApplicationState.IsActive)
            {
                StartTimerIfNeeded();
            }
        }

        private void OnPingTimeoutTick()
        {
            // Reconnects first, then stops the timer so the same timeout does not fire more
            // reconnects.
            _reconnectionService.Reconnect(DisconnectReason.Timeout);
            StopTimer();
        }

        private void StartTimerIfNeeded()
        {
            // With the communicator not ready, no ping is sent and the timer is not started, so no
            // false timeout occurs.
            if (_serverCommunicator.IsNotReady())
            {
                return;
            }

            _serverCommunicator.SendRequest(new ProtoProxyPingReq());
            _pingTimeoutTimer.Start();
        }

        private void StopTimer()
        {
            _pingTimeoutTimer.Stop();
        }

        /// <summary>
        /// Any ping response stops the timer; its content is not checked.
        /// </summary>
        private void OnProtoProxyPingRes(ProtoProxyPingRes a, string __)
        {
            StopTimer();
        }

        public void Dispose()
        {
            _foregroundApplicationState.Activated -= StartTimerIfNeeded;
            _foregroundApplicationState.Deactivated -= StopTimer;
            _serverCommunicator.NotReady -= StopTimer;
            _pingTimeoutTimer.Tick -= OnPingTimeoutTick;
            _serverCommunicator.UnregisterCallback<ProtoProxyPingRes>(OnProtoProxyPingRes);
            _pingTimeoutTimer.Dispose();
        }
    }
}
