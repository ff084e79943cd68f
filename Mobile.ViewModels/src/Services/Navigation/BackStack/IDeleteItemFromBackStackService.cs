/*
 * Removes entries from the back stack, attempting disposal, by item or by view model, or removes
 * every entry from a given index onward.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IDeleteItemFromBackStackService
	{
		void TryDisposeAndDelete(IBackStackItem itemToClose);
		void TryDisposeAndDelete(INavigatableViewModel viewModel);
		void DeleteStartingFromIndex(int index);
	}
}
