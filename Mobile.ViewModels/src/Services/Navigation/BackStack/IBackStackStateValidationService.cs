/*
 * Validates the root of a given back-stack configuration.
 */
namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackStateValidationService
	{
		void ValidateRoot(IBackStackConfiguration backStackConfiguration);
	}
}
