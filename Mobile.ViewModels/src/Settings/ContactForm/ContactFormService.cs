/*
 * Sends a contact form, with the user's email, description and the app's logs, through a service
 * created by the ICBraltarServiceFactory. It also opens the configured privacy policy link in the
 * browser. The log service is fetched from its provider once, in the constructor, and reused. The
 * sending service is created anew on every SendAsync.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Instrumentation.IntelligenceLogging;
using Mobile.Domain.Instrumentation.Log;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Settings.ContactForm
{
	[Export(typeof(IContactFormService), InstanceKind.Single)]
	public class ContactFormService : IContactFormService
	{
		private readonly IBrowserService _browserService;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICBraltarServiceFactory _cBraltarServiceFactory;
		private readonly ILogService _logService;

		public ContactFormService(ICBraltarServiceFactory cBraltarServiceFactory, IBrowserService browserService, ILogServiceProvider logServiceProvider, IBuildConfiguration buildConfiguration)
		{
			_cBraltarServiceFactory = cBraltarServiceFactory;
			_browserService = browserService;
			_buildConfiguration = buildConfiguration;
			_logService = logServiceProvider.GetLogService();
		}

		public async Task<Result> SendAsync(string email, string description)
		{
			// A new sending service per call; nothing is kept between sends.
			var cBraltarService = _cBraltarServiceFactory.Create();
			// Logs are read at send time, so they include everything logged up to this call.
			var logs = GetLogs();
			return await cBraltarService.SendContactFormAsync(email, description, logs);
		}

		public void OpenPrivacyPolicy()
		{
			// The link comes from the build configuration, not from the caller.
			_browserService.OpenBrowser(_buildConfiguration.PrivacyPolicyLink, "Privacy Policy");
		}

		private string GetLogs()
		{
			return  _logService.GetLogs();
		}
	}
}
