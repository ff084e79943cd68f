/*
 * Empty parameter type that the live-account page is initialized with.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
	public class CreateLiveAccountViewModelParameters
	{
	}
}
