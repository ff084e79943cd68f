/*
 * Holds the current connection state object and swaps it whenever the transition service raises
 * MovedToState: the old state is exited, then the new one is initialized with the connection
 * manager and transition service and entered. States request moves only through the transition
 * service, which builds the next state and raises the event back here. Construction subscribes to
 * both events and enters the disconnected state; Dispose unsubscribes and exits whatever state is
 * current. A request from the connection manager to verify a created account jumps straight to the
 * waiting state, whatever the current state is.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;
using Mobile.Infrastructure.Server.Managers.CidStateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    [Export(typeof(ICidConnectionStateMachine))]
    public class CidConnectionStateMachine : ICidConnectionStateMachine, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CidConnectionStateMachine");
        private readonly ICidConnectionStateTransition _cidConnectionStateTransition;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private ICidConnectionState _state;

        public CidConnectionStateMachine(ICIdMainConnectionManager cIdMainConnectionManager, ICidConnectionStateTransition cidConnectionStateTransition)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _cidConnectionStateTransition = cidConnectionStateTransition;
            _cIdMainConnectionManager.VerifyCreatedAccountIsReadyRequested += MoveToWaitForCreatedAccountToBecomeAvailableState;
            _cidConnectionStateTransition.MovedToState += OnMovedToState;
            OnEnterState(new CidDisconnectedState());
        }

        private void MoveToWaitForCreatedAccountToBecomeAvailableState(long cidTraderAccountId)
        {
            _cidConnectionStateTransition.MoveToWaitForCreatedAccountToBecomeAvailableState(cidTraderAccountId);
        }

        private void OnMovedToState(ICidConnectionState newState)
        {
            ICidConnectionState currentState = _state;
            _logger.Info("Moving {0} -> {1}", currentState.Name, newState.Name);
            OnExitState(currentState);
            OnEnterState(newState);
            _logger.Info("Finished moving {0} -> {1}", currentState.Name, newState.Name);
        }

        private static void OnExitState(ICidConnectionState oldState)
        {
            _logger.Info("Exiting state {0}", oldState.Name);
            oldState.Exit();
        }

        private void OnEnterState(ICidConnectionState newState)
        {
            _logger.Info("Entering state {0}", newState.Name);
            // Assigned before Enter because a state's Enter can request another move
            // synchronously; the nested OnMovedToState must then exit this new state rather than
            // the one already left.
            _state = newState;
            newState.Initialize(_cIdMainConnectionManager, _cidConnectionStateTransition);
            newState.Enter();
        }

        public void Dispose()
        {
            _cIdMainConnectionManager.VerifyCreatedAccountIsReadyRequested -= MoveToWaitForCreatedAccountToBecomeAvailableState;
            _cidConnectionStateTransition.MovedToState -= OnMovedToState;
            OnExitState(_state);
        }
    }
}
