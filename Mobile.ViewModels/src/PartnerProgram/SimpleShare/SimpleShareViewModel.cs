/*
 * Share tab: shows a join link, lets the user share it or copy it to the clipboard, and links to
 * the share terms. The link text is a calculated field combining a localized line with the current
 * broker's name and the link from the generation service. It is empty while that service is not
 * ready or returns an empty link. Both commands are enabled only while the text is non-empty. A
 * readiness change refreshes the field and re-evaluates both commands. A broker configuration
 * change refreshes only the field, because the broker name changes the text but not whether it is
 * empty. Dispose detaches both handlers and disposes the commands and the terms hyperlink.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Parameters;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Controls.Hyperlink;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.Domain.Async;
using Mobile.ViewModels.Services.Analytic;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    [Export(typeof(ISimpleShareViewModel),
            typeof(SimpleShareViewModel),
            InstanceKind = InstanceKind.Single)]
    public class SimpleShareViewModel : ViewModel, 
                                        ISimpleShareViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICopyTextToClipboardService _clipboardService;
        /// <summary>
        /// Holds the Link value computed by GetLinkText, registered under the Link property name.
        /// It is recomputed only when Refresh is called.
        /// </summary>
        private readonly ICalculatedField<string> _linkField;
        private readonly ISimpleShareLinkGenerationService _simpleShareLinkGenerationService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        public string AnalyticScreenId => nameof(SimpleShareViewModel);
        public string Title => MobileStrings.Share;

        public SimpleShareViewModel(ISimpleShareLinkGenerationService simpleShareLinkGenerationService,
                                    IShareLinkService shareLinkService,
                                    ICopyTextToClipboardService clipboardService,
                                    IHyperlinkViewModelFactory hyperlinkViewModelFactory,
                                    IBuildConfiguration buildConfiguration,
                                    IBrokerConfigurationRepository brokerConfigurationRepository,
                                    ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
                                    IMobileRelayCommandFactory mobileRelayCommandFactory,
                                    ISingularAsyncOperationFactory singularAsyncOperationFactory
                                )
        {
            _clipboardService = clipboardService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;

            _simpleShareLinkGenerationService = simpleShareLinkGenerationService;
            _simpleShareLinkGenerationService.IsReadyChanged += OnIsReadyChanged;
            // Created before the commands, whose can-execute checks read Link.
            _linkField = this.CreateCalculatedField(nameof(Link), GetLinkText);

            // Can-execute compares against string.Empty, the text GetLinkText returns whenever no
            // link is available.
            ShareCommand = mobileRelayCommandFactory
               .Create(() => shareLinkService.Share(Link), () => Link != string.Empty, true);
            CopyCommand = mobileRelayCommandFactory
               .Create(CopyLink, () => Link != string.Empty, true);

            // The terms link target comes from the build configuration, not from the broker
            // configuration.
            TermsHyperlinkViewModel = hyperlinkViewModelFactory.Create(MobileStrings.TermsAndConditions, buildConfiguration.ShareTermsLink);

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        public string Link => _linkField.Value;
        public IMobileCommand ShareCommand { get; }
        public IMobileCommand CopyCommand { get; }
        public IHyperlinkViewModel TermsHyperlinkViewModel { get; }

        private void OnIsReadyChanged()
        {
            _linkField.Refresh();
            // Raised after Refresh so each command evaluates the recomputed Link.
            CopyCommand.RaiseCanExecuteChanged();
            ShareCommand.RaiseCanExecuteChanged();
        }

        private void OnCurrentBrokerConfigurationChanged()
        {
            // The broker name only changes the join line, so the commands' enabled state does not
            // need re-evaluating.
            _linkField.Refresh();
        }

        /// <summary>
        /// When the service is ready and returns link L, the result is the formatted join line with
        /// the current broker's name, a newline, then L.
        /// </summary>
        private string GetLinkText()
        {
            if (!_simpleShareLinkGenerationService.IsReady)
            {
                return string.Empty;
            }
            var link = _simpleShareLinkGenerationService.GetLink();
            var joinText = string.Format(MobileStrings.LinkTo__0__miriNex,
                                         _brokerConfigurationRepository.CurrentBrokerConfiguration.Name);
            // An empty link gives empty text rather than the join line on its own, which keeps
            // both commands disabled.
            return link == string.Empty ? string.Empty : joinText + Environment.NewLine + link;
        }

        private void CopyLink()
        {
            // Copies the full text, join line included, not only the link. ShareCommand shares the
            // same text.
            _clipboardService.CopyToClipboard(Link);
            _singleStatePopupNotificationFactory.CreateSuccess(MobileStrings.LinkIsCopiedToClipboard,
                                                               MobileStrings.YouCanShareThisLinkWithYourFriendsToInviteThemToTheApp).Show();
        }

        public void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            ShareCommand.Dispose();
            CopyCommand.Dispose();
            TermsHyperlinkViewModel.Dispose();
            _simpleShareLinkGenerationService.IsReadyChanged -= OnIsReadyChanged;
        }
    }
}
