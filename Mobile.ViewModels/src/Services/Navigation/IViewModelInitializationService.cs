/*
 * Initializes a view model with a parameter; ReinitializeIfPossible returns a bool telling whether
 * it reinitialized.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IViewModelInitializationService
	{
		void Initialize(INavigatableViewModel viewModel, object parameter);
		bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter);
	}
}
