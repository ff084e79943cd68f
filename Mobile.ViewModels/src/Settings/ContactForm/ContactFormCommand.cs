/*
 * Wraps navigation to the contact form in a relay command gated by the build flag. The can-execute
 * delegate and IsVisible both read that flag, and the action checks it again before pushing
 * ContactFormViewModel.
 */
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Settings.ContactForm
{
	public class ContactFormCommand : MobileRelayCommand, IContactFormCommand
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public ContactFormCommand(IBuildConfiguration buildConfiguration, INavigationService navigationService) : base(() =>
		{
			// The flag is rechecked here, so running the action while the feature is off pushes
			// nothing.
			if (!buildConfiguration.IsContactDeveloperFeatureEnabled)
				return;
			navigationService.Push(typeof(ContactFormViewModel), null);
		}, () => buildConfiguration.IsContactDeveloperFeatureEnabled,
			true)
		{
			_buildConfiguration = buildConfiguration;
		}

		public bool IsVisible => _buildConfiguration.IsContactDeveloperFeatureEnabled;
	}
}
