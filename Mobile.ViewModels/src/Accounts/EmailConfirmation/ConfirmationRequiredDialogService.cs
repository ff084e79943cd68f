/*
 * Shows a yes/no confirmation-required dialog whose body text depends on the action the user
 * tried: select, manage or interact with strategies. Only when the user answers yes does it ask
 * the email confirmation service to send the confirmation link again. Every public method funnels
 * into one of two private helpers, which differ only in the send method they call. The
 * select-for-application-broker path uses the broker-specific send. The same cancellation token is
 * passed to both the dialog and the send request.
 */
namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    using System.Threading.Tasks;
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Domain.Account;
    using LocalizedStrings;
    using Services.Dialogs;

    [Export(InstanceKind.Singleton, typeof(IConfirmationRequiredDialogService))]
    public class ConfirmationRequiredDialogService : IConfirmationRequiredDialogService
    {
        private readonly IDialogService _dialogService;
        private readonly ISendEmailConfirmationRequestService _sendEmailConfirmationRequestService;

        public ConfirmationRequiredDialogService(IDialogService dialogService, ISendEmailConfirmationRequestService sendEmailConfirmationRequestService)
        {
            _dialogService = dialogService;
            _sendEmailConfirmationRequestService = sendEmailConfirmationRequestService;
        }

        public Task ShowForSelect(IPublicCancellationToken publicCancellationToken)
        {
            return ShowInternal(MobileStrings.SendConfirmationLinkAgainToSelectText, publicCancellationToken);
        }

        /// <summary>
        /// Uses the same select text as ShowForSelect but is routed to the application-broker send.
        /// </summary>
        public Task ShowForSelectForApplicationBroker(IPublicCancellationToken publicCancellationToken)
        {
            return ShowInternalForApplicationBroker(MobileStrings.SendConfirmationLinkAgainToSelectText, publicCancellationToken);
        }

        public Task ShowForManage(IPublicCancellationToken publicCancellationToken)
        {
            return ShowInternal(MobileStrings.SendConfirmationLinkAgainToManageText, publicCancellationToken);
        }

        public Task ShowForInteractWithStrategies(IPublicCancellationToken publicCancellationToken)
        {
            return ShowInternal(MobileStrings.SendConfirmationLinkAgainToInteractWithStrategiesText, publicCancellationToken);
        }

        /// <summary>
        /// The returned task completes after the dialog closes and, on a yes answer, after the send
        /// request finishes.
        /// </summary>
        private async Task ShowInternal(string content, IPublicCancellationToken publicCancellationToken)
        {
            var result = await _dialogService.ShowConfirmationAsync(MobileStrings.ConfirmationRequiredTitle, content, MobileStrings.Yes, MobileStrings.No, publicCancellationToken);
            // Only a result that succeeded with true triggers the send; any other outcome leaves
            // the request unsent.
            if (result.SucceededWith(true))
            {
                await _sendEmailConfirmationRequestService.SendEmailConfirmationRequest(publicCancellationToken);
            }
        }

        /// <summary>
        /// Same flow as ShowInternal, but the request goes through
        /// SendEmailConfirmationRequestForApplicationBroker.
        /// </summary>
        private async Task ShowInternalForApplicationBroker(string content, IPublicCancellationToken publicCancellationToken)
        {
            var result = await _dialogService.ShowConfirmationAsync(MobileStrings.ConfirmationRequiredTitle, content,
                MobileStrings.Yes, MobileStrings.No, publicCancellationToken);
            if (result.SucceededWith(true))
            {
                await _sendEmailConfirmationRequestService.SendEmailConfirmationRequestForApplicationBroker(publicCancellationToken);
            }
        }
    }
}
