/*
 * Opens the platform mail composer through Xamarin.Essentials with one recipient, a subject and a
 * body. If that fails, it logs a warning and shows a localized error dialog naming the recipient.
 * Failures are handled inside, so callers get a completed task rather than an exception.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Services.Email;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Email
{
    [Export(typeof(ISendEmailService))]
    public class SendEmailService : ISendEmailService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SendEmailService));

        private readonly IDialogService _dialogService;

        public SendEmailService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }
        
        public async Task SendEmailAsync(string recipient, string subject, string body, IPublicCancellationToken publicCancellationToken)
        {
            var message = new EmailMessage
            {
                To = recipient.AsList(),
                Subject = subject,
                Body = body
            };

            try
            {
                // The cancellation token is not passed to the composer; it only reaches the error
                // dialog.
                await Xamarin.Essentials.Email.ComposeAsync(message);
            }
            catch (System.Exception e)
            {
                _logger.Warn(e, "Error during sending copy help email");
                await ShowErrorAsync(recipient, publicCancellationToken);
            }
        }

        /// <summary>
        /// The localized template receives the recipient as its only format argument, and the
        /// dialog is shown with the localized OK caption.
        /// </summary>
        public async Task ShowErrorAsync(string recipient, IPublicCancellationToken publicCancellationToken)
        {
            await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                string.Format(MobileStrings.Copy_CantOpenEmailApplication_0_, recipient), MobileStrings.OK,
                publicCancellationToken);
        }
    }
}
