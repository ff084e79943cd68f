using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Email;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	/// <summary>
	/// Opens the mail app with a message to the copy help address.
	/// </summary>
	public class SendCopyHelpEmailService : ISendCopyHelpEmailService
	{
		private readonly ISendEmailService _sendEmailService;

		public SendCopyHelpEmailService(ISendEmailService sendEmailService)
		{
			_sendEmailService = sendEmailService;
		}

		public Task SendCopyHelpEmail(IPublicCancellationToken publicCancellationToken)
		{
			return _sendEmailService.SendEmailAsync(CopyAppConstants.HelpEmail, "Copy", string.Empty, publicCancellationToken);
		}
	}
}
