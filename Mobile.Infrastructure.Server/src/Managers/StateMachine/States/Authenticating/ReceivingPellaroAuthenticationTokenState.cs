/*
 * Obtains an authentication token for the chosen trader account before server authentication.
 * Enter finds the account in the linked-account repository and requests a token for its Pellaro
 * account id, under a cancellation source owned by this state. A received token is stored for the
 * account, and the same promise moves on to the authenticating-to-server state. Any other outcome
 * records a result, and Exit completes the promise with it.
 */
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public sealed class ReceivingPellaroAuthenticationTokenState : AuthenticatingThroughPellaroStateBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReceivingPellaroAuthenticationTokenState));
        private readonly CancellationTokenSource _cancellationTokenSource;
        
        private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
        private readonly ICIdAuthTokenService _icIdAuthTokenService;
        private AuthenticationActionResult _authenticationActionResult;
        private readonly AuthenticationActionResult _failedWithUnknownErrorResult = new AuthenticationActionResult(ConnectionFailedResult.Unknown);

        /// <summary>
        /// Set only on success; it tells Exit that the promise now belongs to the next state, so
        /// Exit skips completing it.
        /// </summary>
        private bool _tokenReceived;

        public ReceivingPellaroAuthenticationTokenState(ICIdTraderAccount account, Promise<AuthenticationActionResult> promise, ICIdAuthTokenService icIdAuthTokenService,
            ICIdAuthTokenStorage cIdAuthTokenStorage,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository, ICancellationTokenSourceFactory cancellationTokenSourceFactory) : base("ReceivingPellaroAuthenticationTokenState", loginableLinkedAccountRepository, account,
            promise)
        {
            _icIdAuthTokenService = icIdAuthTokenService;
            _cIdAuthTokenStorage = cIdAuthTokenStorage;
            _cancellationTokenSource = cancellationTokenSourceFactory.Create();
        }

        public override void Enter()
        {
            base.Enter();

            var traderAccount = LoginableLinkedAccountRepository.FindTraderAccount(Account.TraderLogin, Account.Environment, Account.PlantId);
            // A missing account never reaches the token request: the result becomes
            // AccountNotFound and the state moves to the disconnected-from-server fork.
            if (traderAccount == null)
            {
                _logger.Warn("hub trader account not found");
                OnTraderAccountNotFound();
                return;
            }
            // Exit cancels this token, signalling any request still pending when the state is
            // left.
            _icIdAuthTokenService
                .RequestAuthToken(traderAccount.PellaroTraderAccountId, _cancellationTokenSource.Token)
                .OnFailure(OnFailedToReceiveToken)
                .OnSuccess(OnReceivedToken);
        }

        private void OnReceivedToken(CIdAuthTokenResult result)
        {
            _cIdAuthTokenStorage.SetAuthToken(Account, result.AuthToken);
            // Set before the transition call, so it is already true if Exit runs during that call.
            _tokenReceived = true;
            Logger.Info("Auth token received");
            Transition.MoveToAuthenticatingToServerState(Account, Promise);
        }

        private void OnFailedToReceiveToken(CIdAuthTokenResult result)
        {
            Logger.Info("Cannot receive authtoken because of " + result.Error);
            // Recorded before any disconnect or transition so Exit completes the promise with it.
            // For example, InvalidRefreshToken maps to the unknown-error result and disconnects
            // the CId main connection with InvalidRefreshToken. TraderAccountNotFound maps to
            // AccountNotFound and falls to the default branch, moving to the
            // disconnected-from-server fork.
            _authenticationActionResult = GetAuthenticationResultFromHubError(result.Error);
            switch (result.Error)
            {
                // The two CId-disconnect cases make no transition themselves.
                case CIdAuthTokenRequestError.InvalidRefreshToken:
                    DisconnectFromCId(DisconnectReason.InvalidRefreshToken);
                    break;
                case CIdAuthTokenRequestError.AuthCodeIsMissing:
                    DisconnectFromCId(DisconnectReason.UnknownError);
                    break;
                default:
                    MoveToDisconnectedFromServerForkState();
                    break;
            }
        }

        private void MoveToDisconnectedFromServerForkState()
        {
            Transition.MoveToDisconnectedFromServerForkState();
        }

        private void OnTraderAccountNotFound()
        {
            _authenticationActionResult = AuthenticationActionResult.AccountNotFound;
            MoveToDisconnectedFromServerForkState();
        }

        public override void Exit()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            // Falls back to Unknown when no result was recorded, as when leaving through the
            // CId-not-ready path or DisconnectFromServer before any reply.
            if (!_tokenReceived) Promise.RaiseCompleted(_authenticationActionResult ?? AuthenticationActionResult.Unknown);
            base.Exit();
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        private void DisconnectFromCId(DisconnectReason disconnectReason)
        {
            Context.CIdMainConnectionManager.Disconnect(disconnectReason);
        }

        /// <summary>
        /// Unlike the base authenticating state, a server disconnect here returns to waiting for
        /// cloud accounts before the base handling runs.
        /// </summary>
        public override void DisconnectFromServer(DisconnectReason reason)
        {
            Transition.MoveToWaitForCloudAccountsState();
            base.DisconnectFromServer(reason);
        }

        /// <summary>
        /// Only AccountDoesNotExist (to AuthenticationFailed) and TraderAccountNotFound (to
        /// AccountNotFound) get specific results. Every other error, including the refresh-token
        /// and auth-code cases, yields the shared unknown-failure instance.
        /// </summary>
        private AuthenticationActionResult GetAuthenticationResultFromHubError(CIdAuthTokenRequestError error)
        {
            switch (error)
            {
                case CIdAuthTokenRequestError.AccountDoesNotExist:
                    return AuthenticationActionResult.AuthenticationFailed;
                case CIdAuthTokenRequestError.TraderAccountNotFound:
                    return AuthenticationActionResult.AccountNotFound;
                default:
                    return _failedWithUnknownErrorResult;
            }
        }
    }
}
