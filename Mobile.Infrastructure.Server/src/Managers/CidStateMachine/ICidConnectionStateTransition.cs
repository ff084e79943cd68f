/*
 * Moves the CId connection state machine between its states and exposes MovedToState, whose
 * argument is a state.
 */
namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    using System;

    public interface ICidConnectionStateTransition
    {
        event Action<ICidConnectionState> MovedToState;

        void MoveToCreateAccountIfNeededState();
        void MoveToCidDisconnectedState();
        void MoveToCidAuthenticatedState();
        /// <summary>
        /// The current trader account id is nullable here, so this move may be called with no
        /// account id.
        /// </summary>
        void MoveToUpdateDesiredTradingAccountState(long? currentPellaroTraderAccountId);
        void MoveToWaitForCloudAccountsState();

        /// <summary>
        /// Unlike the desired-account update, this move requires a non-null account id.
        /// </summary>
        void MoveToWaitForCreatedAccountToBecomeAvailableState(long pellaroTraderAccountId);
        void MoveToAutoCreateTradingAccountState();
    }
}
