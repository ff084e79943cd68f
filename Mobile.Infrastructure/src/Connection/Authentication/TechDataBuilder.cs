/*
 * Serialises a snapshot of IP, machine, app, OS, broker plant and trader account data into
 * indented JSON, which SendSessionDataRequest sends as TechData. The language code is fixed at
 * construction. The other values are read on each call, and the broker repository and account
 * provider are resolved lazily on the first build. Several keys are always null or empty.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.User;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.ViewModels.Services;
using Newtonsoft.Json;

namespace Mobile.Infrastructure.Connection.Authentication
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(ITechDataBuilder))]
    public class TechDataBuilder : ITechDataBuilder
    {
        /// <summary>
        /// Used when the current culture name has no known two-letter code.
        /// </summary>
        private const string DefaultTwoLangCode = "en";
        private readonly string _applicationType;
        private readonly IApplicationVersionProvider _applicationVersionProvider;
        private readonly Lazy<IBrokerConfigurationRepository> _brokerConfigurationRepository;
        private readonly Lazy<ICurrentTraderAccountProvider> _currentTraderAccountProvider;
        private readonly IDeviceInfoService _deviceInfoService;
        private readonly string _language;
        private readonly IProxyInfoIpProvider _proxyInfoIpProvider;
        private readonly IUserMachineIdProvider _userMachineIdProvider;

        public TechDataBuilder(IProxyInfoIpProvider proxyInfoIpProvider,
                               IUserMachineIdProvider userMachineIdProvider,
                               IPlatformKindProvider platformKindProvider,
                               IApplicationVersionProvider applicationVersionProvider,
                               IDeviceInfoService deviceInfoService,
                               Lazy<IBrokerConfigurationRepository> brokerConfigurationRepository,
                               Lazy<ICurrentTraderAccountProvider> currentTraderAccountProvider,
                               ICurrentCultureService currentCultureService,
                               ILanguageRepository languageRepository)
        {
            _proxyInfoIpProvider = proxyInfoIpProvider;
            _userMachineIdProvider = userMachineIdProvider;
            _applicationVersionProvider = applicationVersionProvider;
            _deviceInfoService = deviceInfoService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _applicationType = platformKindProvider.GetStringForSessionDataRequest();
            // Resolved once, so a culture change after construction does not alter later JSON.
            _language = languageRepository.TryGetTwoLetterCodeByLanguageName(currentCultureService.GetCurrentCultureName(), out var shortName)
                ? shortName
                : DefaultTwoLangCode;
        }

        public string BuildJsonString(string cServerSessionId)
        {
            // Anonymous property names become JSON keys exactly as written, mixing snake_case with
            // plantID, brokerName and langCode. Environment and brokerName are null when there is
            // no current trader account, and Json.NET's default settings still write such null
            // keys.
            return JsonConvert.SerializeObject(new
            {
                ip = _proxyInfoIpProvider.ClientIpOrDefaultIfUninitialized,
                cserver_session_id = cServerSessionId,
                machine_id = _userMachineIdProvider.Id,
                app_type = _applicationType,
                app_version = _applicationVersionProvider.Version,
                app_installer_ver = (string)null,
                os_ver = _deviceInfoService.OsVersion,
                device_name = (string)null,
                db_id = string.Empty,
                logger_id = string.Empty,
                market_manager_build_number = (string)null,
                market_manager_id = string.Empty,
                market_manager_notification_id = (string)null,
                keyboard_mode_number = string.Empty,
                hyperlink_mode_number = string.Empty,
                deep_link_source = string.Empty,
                launch_source = string.Empty,
                plantID = _brokerConfigurationRepository.Value.CurrentBrokerConfiguration.PlantId,
                environment = _currentTraderAccountProvider.Value.CurrentTraderAccount?.Environment,
                brokerName = _currentTraderAccountProvider.Value.CurrentTraderAccount?.BrokerName,
                langCode = _language
            }, Formatting.Indented);
        }
    }
}
