/*
 * Builds the settings used to create demo or live trader accounts. Each call first refreshes the
 * allowed deposit currencies. It then pairs the caller's broker name and plant id with the account
 * types and default leverage from the matching GUI settings section. When the build enables broker
 * OAuth, demo creation reads those two values from the broker OAuth section instead. Readiness
 * comes from the base wrapper, which is given both account sections, the OAuth section and the
 * currency repository. Not being ready is logged but does not stop creation.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;

namespace Mobile.Domain.Account
{
    [Export(typeof(ICreateAccountSettingsFactory), InstanceKind.SingleForAll)]
    public class CreateAccountSettingsFactory : ReadyStatusWrapper, ICreateAccountSettingsFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateAccountSettingsFactory));
        private readonly ICreateAccountGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettings;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICreateAccountAllowedCurrenciesRepository _createAccountAllowedCurrenciesRepository;
        private readonly ICreateAccountGuiSettings<CreateDemoAccountSettingsSection> _demoAccountSettings;
        private readonly ICreateAccountGuiSettings<CreateLiveAccountSettingsSection> _liveAccountSettings;

        public CreateAccountSettingsFactory(ICreateAccountGuiSettings<CreateDemoAccountSettingsSection> demoAccountSettings,
            ICreateAccountGuiSettings<CreateLiveAccountSettingsSection> liveAccountSettings,
            ICreateAccountGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
            IBuildConfiguration buildConfiguration,
            ICreateAccountAllowedCurrenciesRepository createAccountAllowedCurrenciesRepository)
            : base(demoAccountSettings, liveAccountSettings, brokerOAuthSettings, createAccountAllowedCurrenciesRepository)
        {
            _demoAccountSettings = demoAccountSettings;
            _liveAccountSettings = liveAccountSettings;
            _brokerOAuthSettings = brokerOAuthSettings;
            _buildConfiguration = buildConfiguration;
            _createAccountAllowedCurrenciesRepository = createAccountAllowedCurrenciesRepository;
        }

        /// <summary>
        /// Shortcut used only by the broker OAuth branch of demo creation.
        /// </summary>
        private BrokerOAuthSettingsSection BrokerOAuthSettings => _brokerOAuthSettings.Section;

        public async Task<ICreateAccountSettings> CreateDemoAccountSettings(string brokerName, string plantId)
        {
            // Set once the factory-wide not-ready error is logged, so the narrower section check
            // below does not log a second error for the same call.
            var reportWasSent = false;

            if (!IsReady)
            {
                _logger.Error("CreateAccountSettingsFactory is not ready");
                reportWasSent = true;
            }

            // Currencies are refreshed on every call, before the list is read, so the result
            // reflects the current settings and asset data.
            await _createAccountAllowedCurrenciesRepository.RefreshCurrencies();
            var demoAllowedDepositCurrencies = _createAccountAllowedCurrenciesRepository.DemoAllowedDepositCurrencies.NotNull();

            // With broker OAuth enabled the demo section is never consulted, so its readiness is
            // not checked on this path.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return new CreateAccountSettings(brokerName,
                    plantId,
                    BrokerOAuthSettings.InAppDemoAccountAllowedAccountTypes,
                    BrokerOAuthSettings.InAppDemoAccountDefaultLeverage,
                    demoAllowedDepositCurrencies);
            }

            if (!_demoAccountSettings.IsReady && !reportWasSent)
            {
                _logger.Error($"Demo account setting section is not ready, but previous report was not sent. CTXM-13692. Factory ready status: {IsReady}");
            }

            // Reads the section even when it was reported not ready; logging is the only reaction.
            return new CreateAccountSettings(brokerName,
                plantId,
                _demoAccountSettings.Section.AllowedAccountTypes,
                _demoAccountSettings.Section.DefaultLeverage,
                demoAllowedDepositCurrencies);
        }

        /// <summary>
        /// Follows the same steps as demo creation but has no broker OAuth branch, so live values
        /// always come from the live account section.
        /// </summary>
        public async Task<ICreateAccountSettings> CreateLiveAccountSettings(string brokerName, string plantId)
        {
            var reportWasSent = false;

            if (!IsReady)
            {
                _logger.Error("CreateAccountSettingsFactory is not ready");
                reportWasSent = true;
            }

            await _createAccountAllowedCurrenciesRepository.RefreshCurrencies();
            var liveAllowedDepositCurrencies = _createAccountAllowedCurrenciesRepository.LiveAllowedDepositCurrencies.NotNull();

            if (!_liveAccountSettings.IsReady && !reportWasSent)
            {
                _logger.Error($"Live account setting section is not ready, but previous report was not sent. CTXM-13692. Factory ready status: {IsReady}");
            }

            return new CreateAccountSettings(brokerName,
                plantId,
                _liveAccountSettings.Section.AllowedAccountTypes,
                _liveAccountSettings.Section.DefaultLeverage,
                liveAllowedDepositCurrencies);
        }
    }
}
