/*
 * Initialize takes the full-screen view model, and Close closes that screen.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.CloseScreen
{
	public interface ICloseScreenService
	{
		void Close();
		void Initialize(INavigatableViewModel fullScreenViewModel);
	}
}
