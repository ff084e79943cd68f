/*
 * Chooses which trader account to log into automatically once the linked-account repository is
 * ready. It prefers the account the current CId user last logged into. Failing that it hands off
 * to automatic selection among linked accounts, and with no accounts it applies the original
 * broker GUI settings. Enter subscribes to IsReadyChanged and checks once, so an already ready
 * repository is handled at once; Exit unsubscribes.
 */
using System.Linq;
using System.Threading;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AutoSelectTradingCredentialsState : AuthenticatedToCIdStateBase
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;

        public AutoSelectTradingCredentialsState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, ILastLoggedUserPersistenceService lastLoggedUserPersistenceService, ICIdLoggedInUserService cIdLoggedInUserService)
            : base("AutoSelectTradingCredentialsState", loginableLinkedAccountRepository)
        {
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public override void Enter()
        {
            base.Enter();
            LoginableLinkedAccountRepository.IsReadyChanged += OnLoginableLinkedAccountReadyChanged;
            OnLoginableLinkedAccountReadyChanged();
        }

        /// <summary>
        /// Runs on every readiness change but returns while the repository is not ready, so the
        /// choice is made only once it is.
        /// </summary>
        private void OnLoginableLinkedAccountReadyChanged()
        {
            if (!LoginableLinkedAccountRepository.IsReady)
                return;

            Logger.Info("Force pellaRo: Hub accounts are ready");

            var traderAccount = default(Mobile.Domain.CId.Account.ICIdTraderAccount);

            var profile = _cIdLoggedInUserService.LoggedInUser;

            // Without a logged-in user no lookup runs and traderAccount stays null. A stored
            // broker name narrows the search: (null, login) searches by login alone, while
            // (broker, login) searches by both.
            if (profile != null &&
                _lastLoggedUserPersistenceService.TryGetLastLoggedTraderInfo(profile.UserId ) is var (brokerName, traderLogin))
                traderAccount = brokerName switch
                                {
                                    null      => LoginableLinkedAccountRepository.FindTraderAccount(traderLogin),
                                    var broke => LoginableLinkedAccountRepository.FindTraderAccount(broke, traderLogin),
                                };

            // The remembered account is used only if it is still found in the repository and
            // CanLoginToServer accepts it; otherwise the fallbacks below apply.
            if (traderAccount is { } && CanLoginToServer(traderAccount))
            {
                Logger.Info($"Force pellaRo: Last logged in user: {traderAccount.TraderLogin}");
                Transition.MoveToAutoAuthenticateToServerForkState(traderAccount, new Promise<AuthenticationActionResult>(CancellationToken.None));
                return;
            }

            // If any account exists, automatic selection picks one; with none linked, the flow
            // moves to applying the original broker GUI settings.
            if (LoginableLinkedAccountRepository.Accounts.Any())
            {
                Transition.MoveToAutoSelectTradingAccountState();
                return;
            }

            Transition.MoveToApplyOriginalBrokerGuiSettingsState();
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        public override void Exit()
        {
            LoginableLinkedAccountRepository.IsReadyChanged -= OnLoginableLinkedAccountReadyChanged;
            
            base.Exit();
        }
    }
}
