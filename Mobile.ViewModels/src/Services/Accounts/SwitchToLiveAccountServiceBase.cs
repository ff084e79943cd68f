/*
 * Decides whether to switch the user to a live trading account, or to send them to live-account
 * creation instead. TryToSwitchToLive checks, in order: that the account provider and the settings
 * are ready, and that the settings allow additional live accounts. It then asks the provider for
 * an account. With no account, it calls the abstract ShowCreateLiveAccount. Otherwise it logs in
 * with that account and then calls the OnSwitchToLiveAccount hook.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;

namespace Mobile.ViewModels.Services.Accounts
{
    public abstract class SwitchToLiveAccountServiceBase : ISwitchToLiveAccountService
    {
        private readonly IConnectionManager _connectionManager;

        private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;

        private readonly ISwitchToLiveAccountProvider _switchToLiveAccountProvider;

        protected abstract void ShowCreateLiveAccount();

        protected SwitchToLiveAccountServiceBase(ISwitchToLiveAccountProvider switchToLiveAccountProvider,
            IConnectionManager connectionManager,
            IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings)
        {
            _switchToLiveAccountProvider = switchToLiveAccountProvider;
            _connectionManager = connectionManager;
            _createLiveAccountSettings = createLiveAccountSettings;
        }

        public SwitchToLiveResult TryToSwitchToLive()
        {
            // Readiness is checked first because the provider's Get throws when it is not ready. A
            // not-ready state and a disallowed setting both return Failed, so callers cannot tell
            // them apart.
            if (_switchToLiveAccountProvider.IsNotReady() || _createLiveAccountSettings.IsNotReady())
            {
                return SwitchToLiveResult.Failed;
            }

            if (!_createLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts)
            {
                return SwitchToLiveResult.Failed;
            }

            var cIdAccount = _switchToLiveAccountProvider.Get();

            // A null result means no live linked account exists, so the user is sent to the
            // creation flow instead.
            if (cIdAccount == null)
            {
                ShowCreateLiveAccount();
                return SwitchToLiveResult.OpenedCreateLiveAccountWindow;
            }

            _logger.Info($"Switch to {cIdAccount.TraderLogin} with PellaRo");
            // The login call comes before the hook, so subclasses see the switch only after the
            // login has been started.
            _connectionManager.LoginToServerWithExistingAccount(cIdAccount);
            OnSwitchToLiveAccount(cIdAccount);
            return SwitchToLiveResult.SwitchedTradingAccountAccount;
        }

        /// <summary>
        /// Empty by default, so subclasses override it only when they need to react to a switch.
        /// </summary>
        protected virtual void OnSwitchToLiveAccount(ICIdTraderAccount credentials)
        {
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SwitchToLiveAccountServiceBase));
    }
}
