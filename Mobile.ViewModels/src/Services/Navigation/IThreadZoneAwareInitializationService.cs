/*
 * Initializes a view model with a parameter, or reinitializes it and returns whether that was
 * possible.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IThreadZoneAwareInitializationService
	{
		void Initialize(INavigatableViewModel viewModel, object parameter);
		bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter);
	}
}
