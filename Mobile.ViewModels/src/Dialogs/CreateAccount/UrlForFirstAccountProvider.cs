/*
 * Computes the URLs used to create a first live or demo account and recomputes them when their
 * inputs change. The constructor hooks the GUI settings and sponsor repository ready-changed
 * events, plus the partner id source's Invalidated event in OAuth-broker builds, and then runs one
 * computation at once. Each run does nothing while the inherited IsReady is false. Otherwise it
 * picks one of two rules based on the build flag. Dispose removes the same handlers, guarded by
 * the same flag, before disposing the base.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Social;
using Mobile.ViewModels.CId.WebView;

namespace Mobile.ViewModels.Dialogs.CreateAccount
{
    [Export(typeof(IUrlForFirstAccountProvider), InstanceKind.SingleInstance)]
    public class UrlForFirstAccountProvider : ReadyStatusWrapper, IUrlForFirstAccountProvider
    {
        /// <summary>
        /// Read on every recompute and in Dispose, so the subscribe and unsubscribe choices follow
        /// the same flag value.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<Core.GuiSettings.Model.PELLARO.PELLAROSettingsSection> _guiSettings;
        private readonly IPartnerIdValueSource _partnerIdValueSource;
        private readonly ISponsorInfoRepository _sponsorInfoRepository;

        public UrlForFirstAccountProvider(IGuiSettings<Core.GuiSettings.Model.PELLARO.PELLAROSettingsSection> guiSettings, ISponsorInfoRepository sponsorInfoRepository, IBuildConfiguration buildConfiguration,
            IPartnerIdValueSource partnerIdValueSource)
            : base(sponsorInfoRepository, guiSettings)
        {
            _guiSettings = guiSettings;
            _sponsorInfoRepository = sponsorInfoRepository;
            _buildConfiguration = buildConfiguration;
            _partnerIdValueSource = partnerIdValueSource;

            _guiSettings.IsReadyChanged += UpdateAccountsUrl;
            _sponsorInfoRepository.IsReadyChanged += UpdateAccountsUrl;
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                _partnerIdValueSource.Invalidated += UpdateAccountsUrl;
            }

            // Runs once now so the properties are filled if the sources are already ready;
            // otherwise they stay null until a handler call finds IsReady true.
            UpdateAccountsUrl();
        }

        /// <summary>
        /// Null until the first run that passes the IsReady check; later runs overwrite both
        /// properties together.
        /// </summary>
        public string? CreateFirstDemoAccountUrl { get; private set; }
        public string? CreateFirstLiveAccountUrl { get; private set; }

        private void UpdateAccountsUrl()
        {
            // Returning early keeps any URLs from an earlier run instead of clearing them.
            if (!IsReady)
            {
                return;
            }

            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                UpdateAccountsUrlForOAuthBroker();
            }
            else
            {
                UpdateAccountsUrlForNonOAuthBroker();
            }
        }

        private void UpdateAccountsUrlForNonOAuthBroker()
        {
            // The comparison with true sends both a null SponsorInfo and a link without chars to
            // the settings value; the same referral link is then used for live and demo alike.
            CreateFirstLiveAccountUrl = _sponsorInfoRepository.SponsorInfo?.BrokerReferralLink.HasChars() == true
                ? _sponsorInfoRepository.SponsorInfo.BrokerReferralLink
                : _guiSettings.Section.CreateFirstLiveAccountUrl;

            CreateFirstDemoAccountUrl = _sponsorInfoRepository.SponsorInfo?.BrokerReferralLink.HasChars() == true
                ? _sponsorInfoRepository.SponsorInfo.BrokerReferralLink
                : _guiSettings.Section.CreateFirstDemoAccountUrl;
        }

        private void UpdateAccountsUrlForOAuthBroker()
        {
            // Values are reset from settings on each run, so the partner id suffix is never
            // appended twice.
            CreateFirstLiveAccountUrl = _guiSettings.Section.CreateFirstLiveAccountUrl;
            CreateFirstDemoAccountUrl = _guiSettings.Section.CreateFirstDemoAccountUrl;

            // Without a partner id, the plain settings URLs are kept.
            if (String.IsNullOrEmpty(_partnerIdValueSource.Value))
            {
                return;
            }

            // Example: a settings URL "X" and partner id "42" give "X?&partnerId=42"; by C# string
            // concatenation, a null settings value becomes just the suffix.
            CreateFirstLiveAccountUrl += "?&partnerId=" + _partnerIdValueSource.Value;
            CreateFirstDemoAccountUrl += "?&partnerId=" + _partnerIdValueSource.Value;
        }

        public override void Dispose()
        {
            _guiSettings.IsReadyChanged -= UpdateAccountsUrl;
            _sponsorInfoRepository.IsReadyChanged -= UpdateAccountsUrl;
            // Uses the same flag check as the constructor so the unsubscribe matches what was
            // subscribed.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                _partnerIdValueSource.Invalidated -= UpdateAccountsUrl;
            }

            base.Dispose();
        }
    }
}
