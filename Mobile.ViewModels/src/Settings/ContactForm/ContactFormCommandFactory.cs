/*
 * Single-instance factory that keeps the build configuration and navigation service and passes
 * them to a new ContactFormCommand on each Create call. It also logs the contact-feature flag when
 * it is constructed.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Settings.ContactForm
{
	[Export(typeof(IContactFormCommandFactory), InstanceKind.Single)]
	public class ContactFormCommandFactory : IContactFormCommandFactory
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ContactFormCommandFactory");
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly INavigationService _navigationService;

		public ContactFormCommandFactory(IBuildConfiguration buildConfiguration, INavigationService navigationService)
		{
			_buildConfiguration = buildConfiguration;
			_navigationService = navigationService;
			// Logged once per factory instance, at construction, not on each Create.
			_logger.Info($"Build configuration IsContactDeveloperFeatureEnabled: {_buildConfiguration.IsContactDeveloperFeatureEnabled}");
		}

		public IContactFormCommand Create()
		{
			// Every call returns a fresh command; commands from earlier calls are not reused.
			return new ContactFormCommand(_buildConfiguration, _navigationService);
		}
	}
}
