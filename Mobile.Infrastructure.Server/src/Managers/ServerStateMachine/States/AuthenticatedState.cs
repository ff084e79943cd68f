/*
 * State for a fully authenticated trading connection. On entry it stops the connect timeout,
 * resets the connection proxy provider and starts listening for any connection dropping. Three
 * things move it out of this state: a dropped connection, an explicit Disconnect, or a new
 * Authenticate. Disconnect and Authenticate first send a trader logout request on the trading
 * connection.
 */
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections.Server;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public class AuthenticatedState : ServerConnectionStateBase
    {
        private readonly ITradingConnectionProxyProvider _connectionProxyProvider;
        public AuthenticatedState(ITradingConnectionProxyProvider connectionProxyProvider)
        {
            _connectionProxyProvider = connectionProxyProvider;
        }

        public override ConnectionState ConnectionState => ConnectionState.Authenticated;

        public override string Name => "AuthenticatedState";

        public override void Disconnect(DisconnectReason reason)
        {
            Context.TradingConnection.SendRequestWithoutSubscription(new Core.Protobuf.Server.Common.ProtoTraderLogoutReq());
            Transition.MoveToDisconnectedState(reason);
        }
        
         /// <summary>
         /// Re-authenticating logs out first and then goes through the reconnecting state, which
         /// tears the connections down before authenticating again.
         /// </summary>
         public override void Authenticate()
        {
            Context.TradingConnection.SendRequestWithoutSubscription(new Core.Protobuf.Server.Common.ProtoTraderLogoutReq());
            Transition.MoveToReconnectingState();
        }

        public override void EnterState()
        {
            Context.TimeoutTimer.Stop();

            Context.AnyConnectionDisconnected += OnAnyConnectionDisconnected;
            _connectionProxyProvider.Reset();
        }

        /// <summary>
        /// Unsubscribing here keeps a later disconnect event from driving transitions once another
        /// state is active.
        /// </summary>
        public override void ExitState()
        {
            Context.AnyConnectionDisconnected -= OnAnyConnectionDisconnected;
        }

        private void OnAnyConnectionDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }
    }
}
