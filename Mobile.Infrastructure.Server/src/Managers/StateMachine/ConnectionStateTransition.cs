/*
 * Creates the next connection state on request and announces it through MovedToState, which the
 * state machine handles by exiting the current state and entering the new one. Each MoveTo method
 * builds a new state object and passes it only the services that state needs. The login-related
 * moves also pass the trader account and the caller's authentication promise. No method here looks
 * at the current state or checks whether a move is allowed; the calling state makes that decision.
 * The repository, account-creation and error-strategy services are held as Lazy values, so each is
 * resolved only when a move that needs it first runs.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Social;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.Managers.StateMachine.States;
using Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating;
using Mobile.Infrastructure.Server.Managers.StateMachine.States.Forks;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    [Export(typeof(IConnectionStateTransition))]
    [InstancePerContainer]
    public sealed class ConnectionStateTransition : IConnectionStateTransition
    {
        /// <summary>
        /// Read through .Value only when AutoCreateTradingAccountState is built.
        /// </summary>
        private readonly Lazy<IAutoCreateAccountErrorHandleStrategyService> _autoCreateAccountErrorHandleStrategyService;
        private readonly IAutoCreateAccountSuccessHandleStrategyService _autoCreateAccountSuccessHandleStrategyService;
        private readonly Lazy<IAutoCreateNewTradingAccountService> _autoCreateNewTradingAccountService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly ICIdAuthTokenStorage _cIdAuthTokenStorage;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IGuiSettingsStorageUpdater _guiSettingsStorageUpdater;
        private readonly ICIdAuthTokenService _icIdAuthTokenService;
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        /// <summary>
        /// Most moves read .Value. Lazy&lt;T&gt; creates the repository on first access and returns
        /// that same instance afterwards, so every state built here shares it.
        /// </summary>
        private readonly Lazy<ILoginableLinkedAccountRepository> _loginableLinkedAccountRepository;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISponsorInfoRepository _sponsorInfoRepository;

        public ConnectionStateTransition([NotNull] Lazy<ILoginableLinkedAccountRepository> loginableLinkedAccountRepository,
            [NotNull] ICIdAuthTokenService icIdAuthTokenService,
            [NotNull] ICIdAuthTokenStorage cIdAuthTokenStorage,
            [NotNull] Lazy<IAutoCreateNewTradingAccountService> autoCreateNewTradingAccountService,
            ILastLoggedUserPersistenceService lastLoggedUserPersistenceService,
            [NotNull] ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IAutoCreateAccountSuccessHandleStrategyService autoCreateAccountSuccessHandleStrategyService,
            Lazy<IAutoCreateAccountErrorHandleStrategyService> autoCreateAccountErrorHandleStrategyService,
            ICIdLoggedInUserService cIdLoggedInUserService, 
            IGuiSettingsStorageUpdater guiSettingsStorageUpdater, 
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IBuildConfiguration buildConfiguration,
            ISponsorInfoRepository sponsorInfoRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _icIdAuthTokenService = icIdAuthTokenService;
            _cIdAuthTokenStorage = cIdAuthTokenStorage;
            _autoCreateNewTradingAccountService = autoCreateNewTradingAccountService;
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _autoCreateAccountSuccessHandleStrategyService = autoCreateAccountSuccessHandleStrategyService;
            _autoCreateAccountErrorHandleStrategyService = autoCreateAccountErrorHandleStrategyService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _guiSettingsStorageUpdater = guiSettingsStorageUpdater;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _buildConfiguration = buildConfiguration;
            _sponsorInfoRepository = sponsorInfoRepository;
        }

        /// <summary>
        /// The machine subscribes only to the current state's transition and unsubscribes on exit,
        /// so raises from a transition whose state was exited are not seen by the machine.
        /// </summary>
        public event Action<IConnectionState> MovedToState;

        public void MoveToAutoSelectTradingAccountOfPellaroState()
        {
            // The method name says trading account, but the state built is
            // AutoSelectTradingCredentialsState. It also needs the last-logged-user and
            // logged-in-user services, which the plain auto-select move does not pass.
            RaiseMovedToState(new AutoSelectTradingCredentialsState(_loginableLinkedAccountRepository.Value, _lastLoggedUserPersistenceService, _cIdLoggedInUserService));
        }
        
        public void MoveToAllConnectionsDisconnectedState()
        {
            RaiseMovedToState(new AllConnectionsDisconnectedState());
        }

        public void MoveToAllConnectionsReadyState()
        {
            RaiseMovedToState(new AllConnectionsReadyState(_loginableLinkedAccountRepository.Value));
        }

        /// <summary>
        /// The promise is passed on with the account, so the state built here holds the same
        /// promise the caller was given.
        /// </summary>
        public void MoveToAuthenticatingToServerState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            RaiseMovedToState(new AuthenticatingToServerWithCIdTokenState(cIdTraderAccount, authenticationActionResultPromise));
        }

        /// <summary>
        /// Called by AuthenticatedToCIdStateBase.LoginToServer, which creates the promise, calls
        /// this method and then returns the promise. The token service, the token storage and a
        /// cancellation-token source factory also go to the new state.
        /// </summary>
        public void MoveToReceivingPellaroAuthenticationTokenState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            RaiseMovedToState(new ReceivingPellaroAuthenticationTokenState(cIdTraderAccount, authenticationActionResultPromise, _icIdAuthTokenService, _cIdAuthTokenStorage, _loginableLinkedAccountRepository.Value, _cancellationTokenSourceFactory));
        }

        public void MoveToAuthenticatedToServerState()
        {
            RaiseMovedToState(new AuthenticatedToServerState());
        }

        public void MoveToWaitForCloudAccountsState()
        {
            RaiseMovedToState(new WaitForCloudAccountsState(_loginableLinkedAccountRepository.Value));
        }

        /// <summary>
        /// The fork states pick their successor inside Enter, so this move is followed at once by a
        /// second move.
        /// </summary>
        public void MoveToDisconnectedFromServerForkState()
        {
            RaiseMovedToState(new DisconnectedFromServerForkConnectionState());
        }

        public void MoveToAuthenticatedToServerForkState()
        {
            RaiseMovedToState(new AuthenticatedToServerForkConnectionState());
        }

        /// <summary>
        /// The broker name for this state comes from the build configuration, whereas the
        /// trader-account variant below takes it from the account.
        /// </summary>
        public void MoveToApplyOriginalBrokerGuiSettingsState()
        {
            RaiseMovedToState(new ApplyOriginalBrokerGuiSettingsState(_buildConfiguration, _guiSettingsStorageUpdater, _privateCancellationTokenFactory));
        }

        public void MoveToApplyTraderAccountBrokerGuiSettingsState(ICIdTraderAccount traderAccount)
        {
            RaiseMovedToState(new ApplyTraderAccountBrokerGuiSettingsState(traderAccount, _guiSettingsStorageUpdater, _privateCancellationTokenFactory));
        }

        public void MoveToAutoAuthenticateToServerForkState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise)
        {
            RaiseMovedToState(new AutoAuthenticateToServerForkState(cIdTraderAccount, _loginableLinkedAccountRepository.Value, authenticationActionResultPromise));
        }

        /// <summary>
        /// Forces the three Lazy dependencies this state uses, so their creation happens on the
        /// first auto-create move.
        /// </summary>
        public void MoveToAutoCreateTradingAccountState()
        {
            RaiseMovedToState(new AutoCreateTradingAccountState(_loginableLinkedAccountRepository.Value,
                _autoCreateNewTradingAccountService.Value,
                _autoCreateAccountErrorHandleStrategyService.Value,
                _cancellationTokenSourceFactory,
                _autoCreateAccountSuccessHandleStrategyService,
                _sponsorInfoRepository));
        }

        public void MoveToAutoSelectTradingAccountState()
        {
            RaiseMovedToState(new AutoSelectTradingAccountState(_loginableLinkedAccountRepository.Value));
        }

        /// <summary>
        /// Builds CheckTradingCredentialsState despite the method name.
        /// AllConnectionsDisconnectedState calls this once the CId connection reports
        /// Authenticated.
        /// </summary>
        public void MoveToCheckTradingAccountState()
        {
            RaiseMovedToState(new CheckTradingCredentialsState(_loginableLinkedAccountRepository.Value));
        }

        /// <summary>
        /// Every MoveTo method funnels through here. The state is only constructed; initializing
        /// and entering it is left to the MovedToState handler.
        /// </summary>
        private void RaiseMovedToState(IConnectionState connectionState)
        {
            MovedToState.Raise(connectionState);
        }
    }
}
