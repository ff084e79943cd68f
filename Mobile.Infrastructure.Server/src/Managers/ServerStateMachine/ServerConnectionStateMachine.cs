/*
 * Tracks the current connection state and turns state changes into Disconnected, Authenticated and
 * AuthenticationTimeoutNeedReconnection events. States are not chosen here: the transition object
 * raises MovedToState, and this class exits the old state, enters the new one and then raises the
 * matching event. It starts in a placeholder state that reports Disconnected, and Restart asks the
 * transition object for a disconnected state with reason ByUserLogout.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    [Export(InstanceKind.Singleton, typeof(IServerConnectionStateMachine))]
    public class ServerConnectionStateMachine : IServerConnectionStateMachine
    {
        private static readonly ILogger _logger = LoggerFactory
            .GetClassLogger("ServerConnectionStateMachine");

        private readonly IServerConnectionStateTransition _serverConnectionStateTransition;
        private IServerConnectionState _state;

        public ServerConnectionStateMachine(
            IServerConnectionStateTransition serverConnectionStateTransition)
        {
            ThreadAssert.IsMain();
            _serverConnectionStateTransition = serverConnectionStateTransition;
            _serverConnectionStateTransition.MovedToState += OnMovedToState;
            // Starting in the placeholder keeps _state non-null, so the first transition has a
            // state to exit.
            _state = new DummyInitialState();
        }

        public event Action<DisconnectReason> Disconnected;
        public event Action Authenticated;
        public event Action AuthenticationTimeoutNeedReconnection;

        public void Restart()
        {
            _logger.Info("Restart");
            var disconnectReason = DisconnectReason.ByUserLogout;
            _serverConnectionStateTransition.MoveToDisconnectedState(disconnectReason);
        }

        public ServerConnectionState ConnectionState
        {
            get
            {
                ThreadAssert.IsMain();
                return _state.ConnectionState;
            }
        }

        private void OnMovedToState(IServerConnectionState newState)
        {
            ThreadAssert.IsMain();

            // States are compared by Name, not by reference, so a new instance with the same name
            // as the current one is ignored and neither Exit nor Enter runs.
            if (_state.Name == newState.Name)
            {
                _logger.Info($"We are already in {newState.Name}, no need to move");
                return;
            }

            var fromState = _state;

            _logger.Info($"Start transition {fromState.Name} -> {newState.Name}");

            // Exit runs before _state changes and Enter after it, so the events raised next see
            // the new state's ConnectionState.
            fromState.Exit();
            _state = newState;
            newState.Enter();
            StateMachineOnConnectionStateChanged();

            _logger.Info($"Moved from {fromState.Name} to {newState.Name}");
        }

        private void StateMachineOnConnectionStateChanged()
        {
            switch (_state.ConnectionState)
            {
                case ServerConnectionState.Disconnected:
                    // Only a ServerDisconnectedState carries a reason, so a state of another type
                    // that reports Disconnected raises no event.
                    if (_state is ServerDisconnectedState disconnectedState)
                    {
                        var disconnectReason = disconnectedState.DisconnectReason;
                        // For a timeout with reconnection, AuthenticationTimeoutNeedReconnection
                        // fires first and Disconnected follows with the same reason; the
                        // without-reconnection reason raises only Disconnected.
                        if (disconnectReason == DisconnectReason.ByAuthenticationTimeoutWithReconnection)
                        {
                            AuthenticationTimeoutNeedReconnection.Raise();
                        }
                        
                        Disconnected.Raise(disconnectReason);
                        _logger.Info("Disconnected raised");
                    }

                    break;
                case ServerConnectionState.Authenticated:
                    Authenticated.Raise();
                    _logger.Info("Authenticated raised");
                    break;
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            _serverConnectionStateTransition.MovedToState -= OnMovedToState;
        }
    }
}
