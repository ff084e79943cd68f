/*
 * Registers and unregisters a full-screen view model under a position id; Remove takes the same
 * pair that Add was given.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IFullScreenViewModelForOnePositionRegistrator
	{
		void Add(long positionId, INavigatableViewModel fullscreenViewModel);
		void Remove(long positionId, INavigatableViewModel fullscreenViewModel);
	}
}
