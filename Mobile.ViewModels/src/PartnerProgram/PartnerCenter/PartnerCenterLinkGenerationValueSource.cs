/*
 * Builds the partner referral link from build settings, the current broker configuration, trading
 * account info, the linked account and the logged-in user. The constructor hooks change events on
 * four injected sources to Invalidate, so the inherited value is recalculated through
 * CalculateValue when any of them fires. Dispose removes the same handlers before the base
 * disposal runs. The result is empty unless the account is a partner with a linked trader id.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Account;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerCenterLinkGenerationValueSource : IValueSourcePerDependency<string>, IDisposable { }

    /// <summary>
    /// Registered as a single instance, so these subscriptions stay in place until Dispose is
    /// called on it.
    /// </summary>
    [Export(typeof(IPartnerCenterLinkGenerationValueSource), InstanceKind = Core.Container.Attributes.InstanceKind.Single)]
    public class PartnerCenterLinkGenerationValueSource : ValueSourcePerDependency<string>, IPartnerCenterLinkGenerationValueSource
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PartnerCenterLinkGenerationValueSource(IBrokerConfigurationRepository brokerConfigurationRepository,
            IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _buildConfiguration = buildConfiguration;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _currentLinkedAccountProvider = currentLinkedAccountProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            // These five events cover broker configuration, profile, linked account, readiness and
            // partner status changes; the build configuration is read in CalculateValue without
            // any change event.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += Invalidate;
            _cIdMainConnectionStatusProvider.ProfileUpdated += Invalidate;
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged += Invalidate;
            _tradingAccountInfoRepository.TradingAccountInfo.PartnerStatusChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Unsubscribes the same five handlers the constructor added; without this the event
            // sources would keep calling Invalidate on this instance after disposal.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= Invalidate;
            _cIdMainConnectionStatusProvider.ProfileUpdated -= Invalidate;
            _currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged -= Invalidate;
            _tradingAccountInfoRepository.TradingAccountInfo.PartnerStatusChanged -= Invalidate;
            base.Dispose();
        }

        /// <summary>
        /// Must run on the main thread. An empty string means no link: the account is not a
        /// partner, or there is no linked account or trader id.
        /// </summary>
        protected override string CalculateValue()
        {
            ThreadAssert.IsMain();

            // The partner check runs first, so a non-partner account returns empty without reading
            // the linked account or any configuration.
            if (!_tradingAccountInfoRepository.TradingAccountInfo.IsPartner)
            {
                return String.Empty;
            }

            // A null linked account gives a null trader id, which takes the empty return below.
            var traderId = _currentLinkedAccountProvider.CurrentLinkedAccount.Value?.TraderId;
            if (!traderId.HasValue)
            {
                return String.Empty;
            }

            // The web link and the nickname are escaped because they are embedded as query values;
            // a null value becomes an empty parameter. The other values are inserted as they are.
            var serverUrl = _buildConfiguration.PartnerInfo.ReferalUrlBase;
            var miriNexUrl = Uri.EscapeDataString(_buildConfiguration.PartnerInfo.GetMiriNexWebLink() ?? String.Empty);
            var plantId = _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId;
            // The environment parameter is the trading account type as lowercase text.
            var environment = _tradingAccountInfoRepository.TradingAccountInfo.Type.ToLowercaseNotLocalizedString();
            // The brokerName query value comes from the broker's ImmutableSimplifiedName, not from
            // a display name.
            var brokerId = _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName;
            var username = Uri.EscapeDataString(_cIdMainConnectionStatusProvider.LoggedInUser?.Nickname ?? String.Empty);

            // For trader id 12345 the query contains ibTraderId=12345, alongside the plant,
            // environment, broker and user parameters after the base URL.
            return $"{serverUrl}?url={miriNexUrl}&ibPlantId={plantId}&ibEnvironmentName={environment}&ibTraderId={traderId}&brokerName={brokerId}&u={username}";
        }
    }
}
