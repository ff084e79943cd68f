/*
 * Exposes a single Start call for exit-confirmation handling.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public interface IConfirmApplicationExitService
	{
		void Start();
	}
}
