/*
 * Drives the email-confirmation panel, showing whether the logged-in user's email is confirmed, an
 * information text built from that email, and a command that asks the confirmation service to send
 * a link. The calculated fields are recomputed when the profile updates or the culture changes,
 * and the command's availability is re-queried when the service's readiness changes. Once a send
 * succeeds, the private flag switches the button title to the sent text and makes
 * CanSendConfirmationLink return false for the rest of the instance's life. A failed send only
 * shows the error description. Dispose detaches all three subscriptions and disposes the command
 * and the error field.
 */
namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    using System.Threading.Tasks;
    using Base;
    using Commands.Async;
    using Commands.Async.Factories;
    using Core.Binding.Core;
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Domain.Account;
    using Domain.Analytic;
    using Domain.Analytic.Events;
    using Domain.Application.Configuration;
    using Domain.Connection;
    using Domain.Localization;
    using Instrumentation.Threading;
    using LocalizedStrings;

    [Export(InstanceKind.DynamicInterfaceInstanceWithLinker, typeof(IEmailConfirmationViewModel))]
    public class EmailConfirmationViewModel : ViewModel, IEmailConfirmationViewModel, ICurrentCultureChangedListener
    {
        private readonly IAnalyticService _analyticService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoggedInUserService _cIdMainConnectionStatusProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ISendEmailConfirmationRequestService _emailConfirmationRequestService;
        private readonly IThreadSafeField<string> _errorMessage;
        private readonly ICalculatedField<string> _informationText;
        private readonly ICalculatedField<bool> _isEmailConfirmed;
        private readonly ICalculatedField<string> _sendEmailConfirmationButtonTitle;

        /// <summary>
        /// Set only after a successful send and never reset, so at most one successful request is
        /// made per instance.
        /// </summary>
        private bool _wasRequestSuccessful;

        public EmailConfirmationViewModel(ISendEmailConfirmationRequestService emailConfirmationRequestService, ICIdLoggedInUserService cIdMainConnectionStatusProvider, IBuildConfiguration buildConfiguration, IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory, IAnalyticService analyticService, ICurrentCultureService currentCultureService)
        {
            _emailConfirmationRequestService = emailConfirmationRequestService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _buildConfiguration = buildConfiguration;
            _analyticService = analyticService;
            _currentCultureService = currentCultureService;

            // The command's enabled state comes from CanSendConfirmationLink and is re-queried
            // when the service's IsReadyChanged handler calls RaiseCanExecuteChanged.
            SendConfirmationLinkCommand = asyncMobileRelayCommandWithBusyFactory.Create(SendConfirmationLink, CanSendConfirmationLink);

            _sendEmailConfirmationButtonTitle = this.CreateCalculatedField(nameof(SendConfirmationLinkButtonTitle), CalculateSendConfirmationLinkButtonTitle);
            _informationText = this.CreateCalculatedField(nameof(InformationText), CalculateInformationText);
            // Starts empty and, unlike the calculated fields, is written directly by
            // SendConfirmationLink.
            _errorMessage = MobileThreadSafeFields.CreateMutable(this, string.Empty);
            _isEmailConfirmed = this.CreateCalculatedField(nameof(IsEmailConfirmed), CalculateIsEmailConfirmed);

            _emailConfirmationRequestService.IsReadyChanged += EmailConfirmationRequestServiceOnIsReadyChanged;
            _cIdMainConnectionStatusProvider.ProfileUpdated += CIdMainConnectionStatusProviderOnProfileUpdated;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        /// <summary>
        /// A culture change re-formats only the two localized texts; IsEmailConfirmed holds no
        /// text, so it is not refreshed.
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            _informationText.Refresh();
            _sendEmailConfirmationButtonTitle.Refresh();
        }

        public IMobileCommand SendConfirmationLinkCommand { get; }

        public string SendConfirmationLinkButtonTitle => _sendEmailConfirmationButtonTitle.Value;

        public string InformationText => _informationText.Value;

        public string ErrorMessage
        {
            get => _errorMessage.Get();
            private set => _errorMessage.Set(value);
        }

        public bool IsEmailConfirmed => _isEmailConfirmed.Value;

        /// <summary>
        /// A missing logged-in user counts as not confirmed.
        /// </summary>
        private bool CalculateIsEmailConfirmed()
        {
            return _cIdMainConnectionStatusProvider.LoggedInUser?.IsEmailConfirmed ?? false;
        }

        /// <summary>
        /// A profile update can change the email or its confirmed state; the button title depends
        /// only on the local flag, so it is left as is.
        /// </summary>
        private void CIdMainConnectionStatusProviderOnProfileUpdated()
        {
            _informationText.Refresh();
            _isEmailConfirmed.Refresh();
        }

        private string CalculateInformationText()
        {
            var loggedInUser = _cIdMainConnectionStatusProvider.LoggedInUser;
            // With no user, or with a confirmed email, the neutral template is used, with "-" in
            // place of a missing email; only a known unconfirmed email gets the not-confirmed
            // template.
            if (loggedInUser == null || loggedInUser.IsEmailConfirmed)
            {
                return string.Format(MobileStrings.EmailAlertsView_miriNexIdEmail, _buildConfiguration.MiriNexIdName, loggedInUser?.Email ?? "-");
            }

            return string.Format(MobileStrings.EmailAlerts_EmailNotConfirmedTemplate, loggedInUser.Email);
        }

        private void EmailConfirmationRequestServiceOnIsReadyChanged()
        {
            SendConfirmationLinkCommand.RaiseCanExecuteChanged();
        }

        private string CalculateSendConfirmationLinkButtonTitle()
        {
            return _wasRequestSuccessful ? MobileStrings.LinkSent : MobileStrings.EmailAlerts_SendConfirmationLink;
        }

        /// <summary>
        /// True only while no link has been sent successfully and the service reports ready.
        /// </summary>
        private bool CanSendConfirmationLink()
        {
            return _wasRequestSuccessful == false && _emailConfirmationRequestService.IsReady;
        }

        /// <summary>
        /// The analytics event is tracked before the request, so failed attempts are counted too.
        /// </summary>
        private async Task SendConfirmationLink()
        {
            _analyticService.Track(new EmailConfirmationLinkRequestedAnalyticEvent());
            // PublicCancellationToken.None is passed, so the request cannot be cancelled from
            // here.
            var (isSucceeded, error) = await _emailConfirmationRequestService.SendEmailConfirmationRequest(PublicCancellationToken.None);
            if (isSucceeded)
            {
                // Clears any error left from an earlier failed attempt before the title switches.
                ErrorMessage = string.Empty;
                _wasRequestSuccessful = true;
                _sendEmailConfirmationButtonTitle.Refresh();
            }
            else
            {
                // A failure with no error object sets ErrorMessage to null rather than to empty.
                ErrorMessage = error?.Description;
            }
        }

        /// <summary>
        /// Undoes every subscription the constructor made, then disposes the owned command and
        /// error field.
        /// </summary>
        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.ProfileUpdated -= CIdMainConnectionStatusProviderOnProfileUpdated;
            _emailConfirmationRequestService.IsReadyChanged -= EmailConfirmationRequestServiceOnIsReadyChanged;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            SendConfirmationLinkCommand.Dispose();
            _errorMessage.Dispose();
        }
    }
}
