/*
 * State that follows a disconnect and carries the reason it was created with. On entry it stops
 * the connect timeout and asks the context to disconnect with that reason. Only Authenticate leads
 * out, to the trading-connection authenticating state; Disconnect keeps the base no-op.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public class DisconnectedState : ServerConnectionStateBase, IDisconnectedState
    {
        private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(DisconnectedState));
        
        public DisconnectedState(DisconnectReason disconnectReason)
        {
            _logger.Info($"{nameof(DisconnectedState)} constructor, {nameof(disconnectReason)}: {disconnectReason}");
            DisconnectReason = disconnectReason;
        }
        
        public override ConnectionState ConnectionState => ConnectionState.Disconnected;

        public override string Name => "DisconnectedState";

        /// <summary>
        /// Fixed at construction and passed to Context.Disconnect on entry.
        /// </summary>
        public DisconnectReason DisconnectReason { get; }

        public override void EnterState()
        {
            Context.TimeoutTimer.Stop();
            _logger.Info("{0}: Connecting timeout timer has been stopped.", Name);

            Context.Disconnect(DisconnectReason);
        }

        public override void Authenticate()
        {
            Transition.MoveToTradingConnectionAuthenticatingState();
        }
    }
}
