/*
 * Handles the authenticated state. On Enter it stops the shared timeout timer, resets the proxy
 * provider and watches the trading connection for disconnects. Any disconnect moves the machine to
 * the disconnected state with the same reason. Exit only removes that handler.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Connections.Server;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
	public class ServerAuthenticatedState : ServerConnectionStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerConnectionStateMachine");

		private readonly ITradingConnectionProxyProvider _connectionProxyProvider;
		private readonly ITradingConnection _tradingConnection;

		public ServerAuthenticatedState(IServerConnectionStateContext context, ITradingConnection tradingConnection, ITradingConnectionProxyProvider connectionProxyProvider)
			: base(context)
		{
			_tradingConnection = tradingConnection;
			_connectionProxyProvider = connectionProxyProvider;
		}

		public override ServerConnectionState ConnectionState => ServerConnectionState.Authenticated;
		public override string Name => "ServerAuthenticatedState";

		public override void Enter()
		{
			// Stopping the timer here means no timeout left from an authentication attempt can
			// reach this state.
			TimeoutTimer.Stop();
			_tradingConnection.Disconnected += OnTradingConnectionDisconnected;
			_connectionProxyProvider.Reset();
		}

		public override void Exit()
		{
			_tradingConnection.Disconnected -= OnTradingConnectionDisconnected;
		}

		private void OnTradingConnectionDisconnected(DisconnectReason disconnectReason)
		{
			_logger.Info($"{Name}: Trading connection disconnected, reason: {disconnectReason}");
			// The reason is passed through unchanged, so the disconnected state is created with
			// the connection's own reason.
			Transition.MoveToDisconnectedState(disconnectReason);
		}
	}
}
