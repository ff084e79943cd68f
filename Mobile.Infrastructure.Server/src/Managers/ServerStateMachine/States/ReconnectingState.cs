/*
 * Transient state that stops the connect timeout, disconnects with the Reconnecting reason and
 * then moves straight on to authenticating the trading connection, reporting Disconnected
 * meanwhile.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public class ReconnectingState : ServerConnectionStateBase
    {
        private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(ReconnectingState));

        public override ConnectionState ConnectionState => ConnectionState.Disconnected;

        public override string Name => "ReconnectingState";

        public override void EnterState()
        {
            Context.TimeoutTimer.Stop();
            _logger.Info("{0}: Connecting timeout timer has been stopped.", Name);

            // The disconnect comes before the transition, so the next authentication starts from
            // torn-down connections.
            Context.Disconnect(DisconnectReason.Reconnecting);
            Transition.MoveToTradingConnectionAuthenticatingState();
        }
    }
}
