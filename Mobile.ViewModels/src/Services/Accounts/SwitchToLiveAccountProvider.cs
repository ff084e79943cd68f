/*
 * Finds the live account to switch to and carries out the switch. The provider wraps the
 * linked-account repository and takes its readiness from that repository through the base wrapper.
 * From the repository's live accounts, it returns the one with the highest balance. The service
 * fills the hooks of the shared base flow. Opening the create-live-account page is deferred until
 * that page service is ready. Each successful switch is tracked as an analytics event carrying the
 * trader id and environment.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories.Account;

namespace Mobile.ViewModels.Services.Accounts
{
    [Export(InstanceKind.Singleton, typeof(ISwitchToLiveAccountProvider))]
    public class SwitchToLiveAccountProvider : ReadyStatusWrapper, ISwitchToLiveAccountProvider
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public SwitchToLiveAccountProvider(ILoginableLinkedAccountRepository cloudCredentialsRepository)
            : base(cloudCredentialsRepository)
        {
            _loginableLinkedAccountRepository = cloudCredentialsRepository;
        }

        /// <summary>
        /// Returns null when no live account exists. OrderByDescending is stable, so equal balances
        /// keep repository order. For example, balances 100, 250 and 250 yield the first account
        /// with 250.
        /// </summary>
        public ICIdTraderAccount Get()
        {
            if (!IsReady)
            {
                // The base service checks IsNotReady before calling Get, so its path never reaches
                // this exception.
                throw new System.InvalidOperationException("SwitchToLiveAccountProvider is not Ready");
            }

            return _loginableLinkedAccountRepository.Accounts.Where(c => c.IsLive)
                .OrderByDescending(c => c.Balance)
                .FirstOrDefault();
        }
    }

    [Export(InstanceKind.Singleton, typeof(ISwitchToLiveAccountService))]
    public class SwitchToLiveAccountService : SwitchToLiveAccountServiceBase
    {
        private readonly IAnalyticService _analyticService;
        private readonly CreateAccount.Live.IOpenLiveAccountPageService _openLiveAccountPageService;

        public SwitchToLiveAccountService(ISwitchToLiveAccountProvider switchToLiveAccountProvider,
            CreateAccount.Live.IOpenLiveAccountPageService openLiveAccountPageService,
            IConnectionManager connectionManager,
            IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
            IAnalyticService analyticService)
            : base(switchToLiveAccountProvider, connectionManager, createLiveAccountSettings)
        {
            _openLiveAccountPageService = openLiveAccountPageService;
            _analyticService = analyticService;
        }

        protected override void ShowCreateLiveAccount()
        {
            // InvokeOnceWhenReady delays the page until the page service is ready instead of
            // failing while it is not ready.
            _openLiveAccountPageService.InvokeOnceWhenReady(() => _openLiveAccountPageService.ShowOpenLiveAccountPage());
        }

        protected override void OnSwitchToLiveAccount(ICIdTraderAccount traderAccount)
        {
            // Called by the base only after the login request has been issued for this same
            // account.
            _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(traderAccount.TraderId, traderAccount.Environment));
        }
    }
}
