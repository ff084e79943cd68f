/*
 * Presents the partner's referral link with share and copy commands, plus an optional
 * terms-and-conditions hyperlink, and is visible only for partner accounts. The link text joins a
 * localized message naming the current broker with the generated link value. It is recomputed and
 * announced again whenever the link source is invalidated or the broker configuration changes. The
 * terms hyperlink is built asynchronously once the introducing-brokers settings section is ready,
 * guarded by a private cancellation token that Dispose cancels. Dispose also detaches every
 * handler attached in the constructor and disposes the commands and the hyperlink.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Parameters;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IReferralShareLinkViewModel), typeof(ReferralShareLinkViewModel))]
    public class ReferralShareLinkViewModel : ViewModel, IReferralShareLinkViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICopyTextToClipboardService _clipboardService;
        private readonly IHyperlinkViewModelFactory _hyperlinkViewModelFactory;
        private readonly IGuiSettings<IntroducingBrokersSettingsSection> _introducingBrokersSettingsSection;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly IPartnerCenterLinkGenerationValueSource _partnerCenterLinkGenerationValueSource;
        /// <summary>
        /// Dispose cancels this token so the pending wait for the settings section is abandoned and
        /// no hyperlink is built afterwards.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IShareLinkService _shareLinkService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public ReferralShareLinkViewModel(IPartnerCenterLinkGenerationValueSource partnerCenterLinkGenerationValueSource,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IShareLinkService shareLinkService,
            ICopyTextToClipboardService clipboardService,
            IHyperlinkViewModelFactory hyperlinkViewModelFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IAnalyticService analyticService,
            IGuiSettings<IntroducingBrokersSettingsSection> introducingBrokersSettingsSection,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _clipboardService = clipboardService;
            _hyperlinkViewModelFactory = hyperlinkViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _analyticService = analyticService;
            _introducingBrokersSettingsSection = introducingBrokersSettingsSection;
            _partnerCenterLinkGenerationValueSource = partnerCenterLinkGenerationValueSource;
            _shareLinkService = shareLinkService;
            _partnerCenterLinkGenerationValueSource.Invalidated += OnLinkValueSourceInvalidated;
            // The link is computed once here. Later changes arrive only through the invalidation
            // and broker-change handlers.
            Link = GetLinkText();
            ShareCommand = mobileRelayCommandFactory.Create(ShareLink);
            CopyCommand = mobileRelayCommandFactory.Create(CopyLink);
            // The token must exist before GetTermsHyperlinkViewModel runs below, because that call
            // reads it.
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _tradingAccountInfoRepository.TradingAccountInfo.PartnerStatusChanged += OnPartnerStatusChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged +=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible),
                () => _tradingAccountInfoRepository.TradingAccountInfo.IsPartner);
            // The constructor does not wait for this call to finish. TermsHyperlinkViewModel stays
            // null until the settings section is ready, and it remains null if the agreement is
            // disabled or the view model is disposed first.
            GetTermsHyperlinkViewModel();
        }

        public string AnalyticScreenId => nameof(ReferralShareLinkViewModel);
        public string Title => MobileStrings.Share;
        public string Link { get; private set; }
        public IMobileCommand ShareCommand { get; }
        public IMobileCommand CopyCommand { get; }
        public IHyperlinkViewModel TermsHyperlinkViewModel { get; private set; }
        public bool IsVisible => _isVisibleField.Value;

        /// <summary>
        /// Link has a private setter, not a calculated field, so the change notification has to be
        /// raised by hand.
        /// </summary>
        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            Link = GetLinkText();
            RaisePropertyChanged(nameof(Link));
        }

        private void OnPartnerStatusChanged()
        {
            _isVisibleField.Refresh();
        }

        private void ShareLink()
        {
            // Sharing tracks the same ShareLinkCopiedAnalyticEvent as copying, so analytics do not
            // tell the two actions apart.
            _shareLinkService.Share(Link);
            _analyticService.Track(new ShareLinkCopiedAnalyticEvent());
        }

        /// <summary>
        /// The property-changed event is raised even when the result is null, which lets bindings
        /// clear any earlier hyperlink.
        /// </summary>
        private async void GetTermsHyperlinkViewModel()
        {
            TermsHyperlinkViewModel = await CreateTermsHyperlinkViewModel();
            RaisePropertyChanged(nameof(TermsHyperlinkViewModel));
        }

        private async Task<IHyperlinkViewModel> CreateTermsHyperlinkViewModel()
        {
            // The wait goes through HandleCancellation, and the IsCanceled check below decides
            // whether to build anything.
            await _introducingBrokersSettingsSection.ReadyAsync(_privateCancellationToken.PublicToken)
                .HandleCancellation();

            // It returns null if the view model was disposed while waiting or if the partner
            // agreement is switched off in settings.
            if (_privateCancellationToken.IsCanceled || !_introducingBrokersSettingsSection.Section.EnablePartnerAgreement)
            {
                return null;
            }

            return _hyperlinkViewModelFactory.Create(MobileStrings.TermsAndConditions,
                _introducingBrokersSettingsSection.Section.PartnerAgreementUrl);
        }

        private void OnLinkValueSourceInvalidated()
        {
            Link = GetLinkText();
            RaisePropertyChanged(nameof(Link));
        }

        private string GetLinkText()
        {
            // An empty link value gives empty text with no broker message. Otherwise, a link value
            // L gives the formatted broker message, a newline, and then L.
            var linkText = _partnerCenterLinkGenerationValueSource.Value;
            var partnerMessage = string.Format(MobileStrings.LinkTo__0__miriNex,
                _brokerConfigurationRepository.CurrentBrokerConfiguration.Name);
            return linkText == string.Empty
                ? string.Empty
                : $"{partnerMessage}{Environment.NewLine}{linkText}";
        }

        private void CopyLink()
        {
            // Copies whatever Link currently holds, including an empty string, and shows the
            // success popup either way.
            _clipboardService.CopyToClipboard(Link);
            _analyticService.Track(new ShareLinkCopiedAnalyticEvent());
            _singleStatePopupNotificationFactory
                .CreateSuccess(MobileStrings.LinkIsCopiedToClipboard,
                    MobileStrings.YouCanShareThisLinkWithYourFriendsToInviteThemToTheApp)
                .Show();
        }

        public void Dispose()
        {
            _partnerCenterLinkGenerationValueSource.Invalidated -= OnLinkValueSourceInvalidated;
            _tradingAccountInfoRepository.TradingAccountInfo.PartnerStatusChanged -= OnPartnerStatusChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            // Cancelling before disposing the hyperlink makes a construction still in flight
            // return null instead of assigning a new hyperlink after disposal.
            _privateCancellationToken.Cancel();
            ShareCommand.Dispose();
            CopyCommand.Dispose();
            TermsHyperlinkViewModel?.Dispose();
        }
    }
}
