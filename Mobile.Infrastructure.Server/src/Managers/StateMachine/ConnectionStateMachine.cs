/*
 * Runs the connection state machine: it holds one current IConnectionState, forwards login,
 * disconnect and can-login queries to it, and swaps it when that state's transition object raises
 * MovedToState. On each swap the old state is unsubscribed and exited, and the new one gets a
 * transition from the factory. It is then initialized with the shared context and entered, and
 * CanLoginToServerChanged is raised. A state's Enter may itself request another move, so swaps can
 * nest. The machine starts in AllConnectionsDisconnectedState, and Dispose exits whatever state is
 * current.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Managers.StateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    [Export(typeof(IConnectionStateMachine))]
    [InstancePerContainer]
    public class ConnectionStateMachine : IConnectionStateMachine, IDisposable
    {
        private readonly IConnectionStateContext _stateContext;
        private readonly IFactory<IConnectionStateTransition> _transitionsFactory;
        /// <summary>
        /// Current state; it is set only in OnEnterState, so it is non-null once the constructor
        /// returns.
        /// </summary>
        private IConnectionState _state;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionStateMachine");

        public ConnectionStateMachine(IConnectionStateContext stateContext, IFactory<IConnectionStateTransition> transitionsFactory)
        {
            _stateContext = stateContext;
            _transitionsFactory = transitionsFactory;

            // Entering the initial state directly rather than through OnMovedToState avoids
            // exiting a null previous state, and it raises no change event.
            OnEnterState(new AllConnectionsDisconnectedState());
        }

        public event Action CanLoginToServerChanged;

        public IPromise<AuthenticationActionResult> Login(ICIdTraderAccount cIdTraderAccount)
        {
            // The promise comes from the current state, so it may be one built around a StateError
            // result or one that a login state already holds for the same account.
            var promise = _state.LoginToServer(cIdTraderAccount);

            return promise;
        }

        public void DisconnectFromServer(DisconnectReason reason)
        {
            _logger.Info($"DisconnectFromServer reason {reason}");
            _state.DisconnectFromServer(reason);
        }

        public bool CanLoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            var canLoginToServerWithPellaro = _state.CanLoginToServer(cIdTraderAccount);

            _logger.Info($"canLoginToServerWithPellaro: {canLoginToServerWithPellaro}, _state: {_state.Name}");

            return canLoginToServerWithPellaro;
        }

        private void OnMovedToState(IConnectionState newState)
        {
            // Captured before the swap because OnEnterState overwrites _state. If the new state
            // moves again during Enter, a nested call runs here with the new state as oldState, so
            // CanLoginToServerChanged is raised once for each nested move plus once for this one.
            var oldState = _state;

            _logger.Info("ConnectionStateMachine: moving {0} -> {1}", oldState.Name, newState.Name);

            OnExitState(oldState);
            OnEnterState(newState);
            RaiseCanLoginToServerChanged();

            _logger.Info("ConnectionStateMachine: finished moving {0} -> {1}", oldState.Name, newState.Name);
        }

        private void OnExitState(IConnectionState oldState)
        {
            _logger.Info("ConnectionStateMachine: exiting state {0}", oldState.Name);

            // After detaching, move requests made later by an exited state, such as one finishing
            // asynchronous work, no longer reach the machine.
            oldState.Transition.MovedToState -= OnMovedToState;
            oldState.CanLoginToServerChanged -= OnCurrentStateCanLoginToServerChanged;

            oldState.Exit();
        }

        private void OnEnterState(IConnectionState newState)
        {
            _logger.Info("ConnectionStateMachine: entering state {0}", newState.Name);

            // Set before Initialize and Enter so that a move requested during Enter exits this
            // state and not the previous one.
            _state = newState;

            // A transition is requested for every entered state and subscribed before Enter runs,
            // so a move requested inside Enter is already observed.
            var transition = _transitionsFactory.Create();
            transition.MovedToState += OnMovedToState;
            newState.CanLoginToServerChanged += OnCurrentStateCanLoginToServerChanged;

            newState.Initialize(_stateContext, transition);
            newState.Enter();
        }

        private void OnCurrentStateCanLoginToServerChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        private void RaiseCanLoginToServerChanged()
        {
            CanLoginToServerChanged.Raise();
        }

        public void Dispose()
        {
            OnExitState(_state);
        }
    }
}
